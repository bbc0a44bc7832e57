/*
 * Static strings that name stored settings, progress, purchases, boosts and robots; each value is
 * the same as its field name. They are static fields rather than const, so code can reassign them
 * at run time and every reader would then see the new key.
 */
using UnityEngine;

public class MyPlayerPrefs : MonoBehaviour {

	public static string  musicValue = "musicValue";
    public static string  fxValue = "fxValue";
    public static string  LevelsUnlocked = "LevelsUnlocked";
    public static string  isRocketLauncherPurchased = "isRocketLauncherPurchased";
    public static string  removeAds = "removeAds";
    public static string  showTutorial = "showTutorial";
    public static string  coins = "coins";
    public static string  doubleTime = "doubleTime";
    public static string  doubleStamina = "doubleStamina";
    public static string  doubleHealth = "doubleHealth";
    public static string RobotSelectionFirstTime = "RobotSelectionFirstTime";
    public static string  playingForTheFirstTime = "playingForTheFirstTime";
    public static string  robot1 = "robot1";
    public static string robot2 = "robot2";
    public static string  robot3 = "robot3";
    public static string  robot4 = "robot4";

    /// <summary>
    /// Key names for health packs and the no-reload and grenade boosts.
    /// </summary>
    public static string healthPacks = "healthPacks";
    public static string noReload = "noReload";
    public static string unlimitedGrenades = "unlimitedGrenades";
    
}
