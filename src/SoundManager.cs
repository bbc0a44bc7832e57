using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects. Every sound has its own AudioSource, assigned in the
/// scene; a source left empty is skipped. Music sources play at musicValue, effect sources at
/// soundValue, both saved between sessions.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public float musicValue, soundValue;

    /// <summary>Set by GpUiManager when the level ends.</summary>
    public bool levelCompleted, playerDied;

    /// <summary>
    /// Set when the rocket launch sound has played; GpUiManager clears it when the launcher
    /// button is usable again, so each launch is heard once.
    /// </summary>
    public bool playRocketSoundOnce;

    // Music: looping, volume musicValue.
    public AudioSource mainMenuMusic, selectionScreenMusic, gpMusic,
    cutScene1Music, cutScene2Music, cutScene3Music, cutScene4Music,
    cutScene6Music, cutScene7Music, cutScene8Music, cutScene9Music;

    // Effects, volume soundValue. The first five loop while switched on.
    public AudioSource warningBeepSound, sparkSound, robotOffSound, miniGunFiredSound, rocketFiredSound,
    buttonClickSound, blastSound, claimRewardSound, dialogueBoxSound, girlDeathSound, hitSound,
    humanDeathSound, levelCompleteSound, levelFailSound, ouchSound, robotDeathSound, scrollSound,
    stampSound, coinSound;

    void Awake()
    {
        instance = this;
        musicValue = PlayerPrefs.GetFloat(MyPlayerPrefs.musicValue, 1);
        soundValue = PlayerPrefs.GetFloat(MyPlayerPrefs.fxValue, 1);
        SetVolume(MusicSources(), musicValue);
        SetVolume(SoundSources(), soundValue);
    }

    #region VOLUME
    public void musicValueChanged(float value)
    {
        musicValue = value;
        PlayerPrefs.SetFloat(MyPlayerPrefs.musicValue, value);
        SetVolume(MusicSources(), value);
    }

    public void soundValueChanged(float value)
    {
        soundValue = value;
        PlayerPrefs.SetFloat(MyPlayerPrefs.fxValue, value);
        SetVolume(SoundSources(), value);
    }

    AudioSource[] MusicSources()
    {
        return new AudioSource[] { mainMenuMusic, selectionScreenMusic, gpMusic,
            cutScene1Music, cutScene2Music, cutScene3Music, cutScene4Music,
            cutScene6Music, cutScene7Music, cutScene8Music, cutScene9Music };
    }

    AudioSource[] SoundSources()
    {
        return new AudioSource[] { warningBeepSound, sparkSound, robotOffSound, miniGunFiredSound,
            rocketFiredSound, buttonClickSound, blastSound, claimRewardSound, dialogueBoxSound,
            girlDeathSound, hitSound, humanDeathSound, levelCompleteSound, levelFailSound, ouchSound,
            robotDeathSound, scrollSound, stampSound, coinSound };
    }

    void SetVolume(AudioSource[] sources, float value)
    {
        foreach (AudioSource source in sources)
        {
            if (source != null)
            {
                source.volume = value;
            }
        }
    }
    #endregion

    #region LOOPING
    public void SetMainMenuMusic(bool check) { SetLoop(mainMenuMusic, check); }
    public void SetSelectionScreenMusic(bool check) { SetLoop(selectionScreenMusic, check); }
    public void SetGp(bool check) { SetLoop(gpMusic, check); }
    public void SetCutScene1(bool check) { SetLoop(cutScene1Music, check); }
    public void SetCutScene2(bool check) { SetLoop(cutScene2Music, check); }
    public void SetCutScene3(bool check) { SetLoop(cutScene3Music, check); }
    public void SetCutScene4(bool check) { SetLoop(cutScene4Music, check); }
    public void SetCutScene6(bool check) { SetLoop(cutScene6Music, check); }
    public void SetCutScene7(bool check) { SetLoop(cutScene7Music, check); }
    public void SetCutScene8(bool check) { SetLoop(cutScene8Music, check); }
    public void SetCutScene9(bool check) { SetLoop(cutScene9Music, check); }
    public void PlayWarningBeepSound(bool check) { SetLoop(warningBeepSound, check); }
    public void PlaySparkSound(bool check) { SetLoop(sparkSound, check); }
    public void PlayRobotOffSound(bool check) { SetLoop(robotOffSound, check); }
    public void SetMiniGunFiredSound(bool check) { SetLoop(miniGunFiredSound, check); }

    /// <summary>
    /// true plays the launch sound unless it already played since playRocketSoundOnce was last
    /// cleared; false stops it.
    /// </summary>
    public void SetRocketFiredSound(bool check)
    {
        if (!check)
        {
            if (rocketFiredSound != null)
            {
                rocketFiredSound.Stop();
            }
        }
        else if (!playRocketSoundOnce)
        {
            playRocketSoundOnce = true;
            Play(rocketFiredSound);
        }
    }

    /// <summary>
    /// Starts the source looping, unless it is already playing (so a repeated call does not
    /// restart it), or stops it.
    /// </summary>
    void SetLoop(AudioSource source, bool check)
    {
        if (source == null)
        {
            return;
        }
        if (check)
        {
            source.loop = true;
            if (!source.isPlaying)
            {
                source.Play();
            }
        }
        else
        {
            source.Stop();
        }
    }
    #endregion

    #region ONESHOT
    public void PlayButtonClickSound() { Play(buttonClickSound); }
    public void PlayBlastSound() { Play(blastSound); }
    public void PlayClaimRewardSound() { Play(claimRewardSound); }
    public void PlayDialogueBoxSound() { Play(dialogueBoxSound); }
    public void PlayGirltDeathSound() { Play(girlDeathSound); }
    public void PlayHitSound() { Play(hitSound); }
    public void PlayHumanDeathSound() { Play(humanDeathSound); }
    public void PlayLevelCompleteSound() { Play(levelCompleteSound); }
    public void PlayLevelFailSound() { Play(levelFailSound); }
    public void PlayOuchSound() { Play(ouchSound); }
    public void PlayRobotDeathSound() { Play(robotDeathSound); }
    public void PlayScrollSound() { Play(scrollSound); }
    public void PlayStampSound() { Play(stampSound); }
    public void PlaycoinSound() { Play(coinSound); }

    /// <summary>Plays the source from the start; a missing source is skipped.</summary>
    void Play(AudioSource source)
    {
        if (source != null)
        {
            source.Play();
        }
    }
    #endregion
}
