/*
 * Holds shared game state in static fields that any code can read or write, such as level
 * progress, failure flags, control mode and timing. TotalLevels starts at 10 and isJoystick at
 * true; the rest start at their type defaults.
 */
using System;
using UnityEngine;

public class GameConstants{
	public static int TotalLevels = 10;
	public static int currentLevel;
	public static bool isJoystick = true;
	public static bool PlayLevel;
	public static bool TakeToSs;
	public static bool isWatchVideoLevel;
	public static bool takeToMm;
	public static bool gameJustStarted;
	public static bool levelComplete;
	public static bool levelFailed;
	public static int currentRobot;
	public static bool addCoins;
	public static int reasonOfFailure;
	public static bool isShowingWarning;
	public static Int64 gameStartTime;
	public static TimeSpan difference;
	public static bool isFlying;
	public static bool isFps;
	public static float hitPointsLeft;
	public static bool updateTimeSpan;
	public static bool isIdleAnim;
}
