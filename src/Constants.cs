/*
 * Holds game-wide state in static fields that any script reads without an instance, and that keep
 * their values across scene loads for the whole session. They cover key strings grouped under
 * player preferences, the selected level and wave time, per-level object counts, game flags and
 * health factors.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
   public static float Score;
	public static string GAME_PACKAGE_NAME = "com.example.air.combat.shooting";

	//Player Preferences
	public static string PLAYER_PREF_LEVELS_UNLOCKED = "levels_unlocked";
    public static string PLAYER_PREF_APP_REVIEW = "app_review";
	public static string PLAYER_PREF_CURRENT_LEVEL_VALUE = "current_level";
	public static string GAME_SOUNDS = "game_sound";
	public static string GAME_MUSIC = "game_music";
	public static string BEST_SCORE = "best_score";
	public static string RATE = "rate";

	public static int selectedLevel = 1;
	

    /// <summary>
    /// The level selection screen keeps this in 1 to 15 and derives TimeForWave from it. It is 0
    /// until that screen's Start runs.
    /// </summary>
    public static int LevelCount;
    /// <summary>
    /// Stays 10 until the level selection screen writes a per-level value.
    /// </summary>
    public static float TimeForWave = 10f;

    public static int Level1Objects = 1;
    public static int Level2Objects = 3;
    public static int Level3Objects = 5;
    public static int Level4Objects = 9;
    public static int Level5Objects = 12;
    public static int Level1Count = 1;
    public static int Level2Count = 2;
    public static int Level3Count = 3;
    public static int Level4Count =4;
    public static int Level5Count = 5;

    static int targetNoOfLevelObjects;
    static int noOfObjectsDestroyed;

    public static bool isGameOver;
    public static bool IsLevelCompleted;
    public static bool isGamePaused;
    public static float playerHealth;
    public static bool isGameSlow;
    public static bool isGameZoom;
    public static bool isHeliStop;
    /// <summary>
    /// Set by the app review layer's review button. Being static only, it lasts until the app
    /// exits.
    /// </summary>
    public static bool isappreviewed;

    public static float TurretMissileHitPlayerHealthFactor = 5f;
    public static float MineHitPlayerHealthFactor = 100f;
    public static float playerTotalHealth = 100f;

    public static bool ishelpon;
    public static bool isMachineGunSelected;
    public static bool isCameraSwitch;


}
