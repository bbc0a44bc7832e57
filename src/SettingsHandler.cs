/*
 * Settings screen that sets the music and sound sliders from SoundManager's values, sends each
 * slider change back to it, opens the store page for rating, and returns to the GamePlay scene on
 * back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingsHandler : MonoBehaviour
{
	public Slider musicSlider;
	public Slider soundSlider;
	// Start is called before the first frame update
	void Start()
	{
		musicSlider.value = SoundManager.instance.musicValue;
		soundSlider.value = SoundManager.instance.soundValue;
	}

	

	public void MusicSliderValueChanged()
	{
		SoundManager.instance.musicValueChanged(musicSlider.value);
	}

	public void SoundSliderValueChanged()
	{
		SoundManager.instance.soundValueChanged(soundSlider.value);
	}
	public void RateUsClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		// Sets RateUs to 1 before opening the store page, the same flag the rate-us panel sets.
		PlayerPrefs.SetInt("RateUs", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.vg.captain.hero.flying.robot.crime.city.american.war");
	}
	public void BackButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		SceneManager.LoadScene("GamePlay");
	}
}
