/// <summary>
/// Game state shared by the scripts and kept across scene loads, and the PlayerPrefs keys.
/// </summary>
public static class Constants
{
    public static bool isLevelCompleted, isLevelFailed, isLevelPaused, isPoliceCar, isTutorailShowing;

    public static int LevelNumber, VehicleNumber, parkingsCount;

    public const string Objective1 = "Objective1";
    public const string Objective2 = "Objective2";
    public const string Objective3 = "Objective3";
    public const string Objective4 = "Objective4";
    public const string Objective5 = "Objective5";
    public const string Objective6 = "Objective6";

    public const string PlayerPrefsLevelsUnLocked = "LevelsUnLocked";
}
