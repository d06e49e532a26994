/*
 * Keeps game-wide state in static fields. A value written by one component, such as the level
 * index, the key count or the pause and game-over flags, can be read by any other without an
 * object reference. Static fields also keep their values across scene loads, so GameManager resets
 * them when a level starts.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
    /// <summary>
    /// Indexed by Constants.CurrentLevel to give the number of keys that opens the master door. For
    /// example, level 3 needs 6 keys.
    /// </summary>
    public static int[] KeysPerLevel = { 4, 5, 5, 6, 2, 4, 5, 6, 5, 5, 5, 6, 24, 6, 10, 10, 9, 8, 68, 7, 6, 9, 24, 6, 9 };
    /// <summary>
    /// Set back to 0 by GameManager and raised by one on each DoorKey pickup.
    /// </summary>
    public static int KeyCount = 0;
    public static int CurrentLevel = 0;
    public static int totalLevelsInGame = 21;
    public static int CurrentCharacter = 0;
    public static int CurrentMode = 0;
    public static bool modeSpecificCharacterSelection = false;
    public static bool shotOn = false;
    public static string modeSelectedCharacterName = string.Empty;
    public static bool ModeSelectedCharacters;
    public static float LevelPlayTime = 0;
    public static int Score = 0;
    public static bool isGameOver = false;
    public static int gameOverReason = 0;
    public static bool isGamePause = false;
    public static string PakageName = "com.pixel.robotpuzzle";
    public static int TotalLives = 10;
    public static int LivesLeft = 0;
    /// <summary>
    /// Level index on which GameManager offers the rate-us menu.
    /// </summary>
    public static int rateUsManagerShowingLevel = 2;
    public static bool isParkingComplete = false;
    public static bool isCameraAnimation = true;
    public static int totalParkings = 0;
    public static int scenetoload = 0;
    public static bool AllowAds;
    public static int AdsCounter;

    public static int[] timePerLevel;
    public static int[] starsPerLevel;
}
