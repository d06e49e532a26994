/*
 * Reads saved settings: the level defaults to 0, sound effects count as on only when stored as 1
 * or unset, and rate-us counts as done only when stored as 1.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour {
    public const string CurrentLevelKey = "CurrentLevel";
    public const string SfxKey = "Sfx";
    public const string RateUsKey = "RateUs";

    public static int CurrentLevel
    {
        get { return PlayerPrefs.GetInt(CurrentLevelKey, 0); }
    }

    public static bool GetSfxStatus()
    {
        return PlayerPrefs.GetInt(SfxKey, 1) == 1;
    }

    public static bool GetRateUsStatus()
    {
        return PlayerPrefs.GetInt(RateUsKey, 0) == 1;
    }
}
