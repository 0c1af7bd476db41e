using UnityEngine;

/// <summary>
/// The daily bonus reached so far.
/// </summary>
public class DailyBonus : MonoBehaviour {
    public static int CurrentDay
    {
        get { return PlayerPrefs.GetInt(StaticVariables.DailyBonusIndex); }
    }
}
