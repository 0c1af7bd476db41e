/*
 * Holds game-wide state as static fields that any script can read or write without an instance.
 * These include flags for the level outcome, navigation and sound, the selected level and ship
 * numbers, and the key strings for saved entries. Nothing in this class resets a flag, so a value
 * set during one level stays until some script clears it.
 */
using UnityEngine;

public class StaticVariables
{  
  public static bool sv_isMobile = false;
  public static bool sv_forwardMove;
  
  public static bool sv_levelFailed = false;
  public static bool sv_levelComplete = false;
  public static bool sv_rightIndicator = false;
  
  /// <summary>
  /// Only sv_tutorialDone has an initializer here, so sv_soundOff starts at the bool default,
  /// false.
  /// </summary>
  public static bool sv_soundOff,sv_tutorialDone = false;
  public static bool sv_goToLvl = false;
  public static bool sv_goToMenu = false;
  public static bool sv_goToStore = false;
  public static bool sv_rateNO = false;
  public static bool skipHelp = false;
  public static string sv_themeSelected;
  public static string sv_LoadScene;
  public static string sv_truckSelected;
  public static string prefs_Lvls = "a";
  public static string prefs_Ships = "b";
  public static string prefs_TutDone = "Wow";
  public static string DailyBonusData = "ShipDailyBonus";
  public static string DailyBonusIndex = "DailyBonusIndex";
  public static string FB_Like = "Fblike";
  public static string Subscribe = "Subscribe";
  public static string Follow = "Follow";
  public static string DownloadGame = "DownloadGame";

  public static int sv_levelNumber = 0;
  public static int sv_truckNumber = 0;
  public static int sv_containerType = 0;
  
  public static int sv_lvlViewed = 0;
  public static int sv_truckViewed = 0;
  
  public static int my_levelSelected;
  public static int my_shipSelected;
}
