/*
 * Picks one weather preset at random on start and applies its skybox and three ambient gradient
 * colours to the scene render settings, turning on the rain object only for the Rainy type.
 */
using UnityEngine;

public class WeatherSystem : MonoBehaviour
{
	public GameObject Rain;

	[System.Serializable]
	public class Weather{
		public WeatherType weatherType;
		public Material skybox;

		public Color skyGradient;
		public Color equatorGradient;
		public Color groundGradient;
	}

	public enum WeatherType {Sunny, Cloudy, Rainy = 3, Night = 2, ThickClouds = 4};

	[SerializeField]
	public Weather[] weathers;
	
	void Update ()
	{
	}

	public void Start ()
	{
		// The integer Range excludes its upper bound, so the index runs from 0 to Length-1; an
		// empty array leaves no valid index.
		int _weatherKey = UnityEngine.Random.Range(0, weathers.Length);
		RenderSettings.skybox = weathers[_weatherKey].skybox;
		RenderSettings.ambientSkyColor = weathers[_weatherKey].skyGradient;
		RenderSettings.ambientEquatorColor = weathers[_weatherKey].equatorGradient;
		RenderSettings.ambientGroundColor = weathers[_weatherKey].groundGradient;
       if (weathers[_weatherKey].weatherType == WeatherType.Rainy)
        {
            Rain.SetActive(true);
        }
	}
}
