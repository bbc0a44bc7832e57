using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the example's scenes from a clean state, runs frames, finds objects and records what the
/// game prints.
/// </summary>
public static class Harness
{
    static StringWriter output;

    /// <summary>Everything the game printed since the last Reset.</summary>
    public static string Printed { get { return output.ToString(); } }

    /// <summary>Empties the scene, the saved settings and the static game state.</summary>
    public static void Reset()
    {
        Scenes.Register();
        PlayerLoop.Unload();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        UnityEngine.Random.InitState(7);
        GameConstants.currentLevel = 0;
        GameConstants.PlayLevel = GameConstants.TakeToSs = GameConstants.takeToMm = false;
        GameConstants.isWatchVideoLevel = GameConstants.gameJustStarted = false;
        GameConstants.levelComplete = GameConstants.levelFailed = false;
        GameConstants.isFlying = GameConstants.isFps = GameConstants.isShowingWarning = false;
        GameConstants.currentRobot = GameConstants.reasonOfFailure = 0;
        LevelHandler.retryClicked = false;
        LevelSelectionScript.startGameLoading = false;
        GpUiManager.bool_LevelSelectionPanelControl = false;
        GpUiManager.fireCheckBool = false;
        GpUiManager.timeToSpawnRocket = 0;
        HomingMissile_Launcher.stopMove = false;
        output = new StringWriter();
        Console.SetOut(output);
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        PlayerLoop.Step();
    }

    /// <summary>A fresh start on the main menu of the GamePlay scene.</summary>
    public static void Menu()
    {
        Reset();
        Load("GamePlay");
    }

    /// <summary>Starts a level as the level card does, with one saved value set first.</summary>
    public static void Begin(int level, string key = null, int value = 1)
    {
        Reset();
        if (key != null) PlayerPrefs.SetInt(key, value);
        GameConstants.currentLevel = level;
        GameConstants.PlayLevel = true;
        LevelSelectionScript.startGameLoading = true;
        Load("GamePlay");
    }

    /// <summary>Starts a level and waits until its objective dialogue shows.</summary>
    public static void Play(int level, float seconds = 16)
    {
        Begin(level);
        Wait(seconds);
    }

    /// <summary>Plays a level and confirms its objective, so the controls show and the timer runs.</summary>
    public static void Start(int level)
    {
        Play(level);
        Ok();
    }

    /// <summary>Confirms the objective dialogue.</summary>
    public static void Ok() { Get<ObjectiveDialogueHandler>("ObjectiveDialogue").OkButtonClicked(); }

    public static void Wait(float seconds) { PlayerLoop.Run(seconds); }

    public static GameObject Obj(string name) { return Program.Find(name); }

    public static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }

    public static bool Shown(string name) { return Obj(name).activeInHierarchy; }
}
