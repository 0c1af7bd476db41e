using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Tells how many days have passed since the daily bonus was last given.
/// </summary>
public class DailyBonusTimer : MonoBehaviour {
    const string DateFormat = "yyyy-MM-dd";

    /// <summary>
    /// On the first run, or on a later day than the one stored, stores today and returns the days
    /// passed (1 on the first run); on the same day it returns 0.
    /// </summary>
    public static int CheckDailyCoins()
    {
        DateTime today = DateTime.Today;
        int days = 1;
        if (PlayerPrefs.HasKey(StaticVariables.DailyBonusData))
        {
            DateTime last = DateTime.ParseExact(PlayerPrefs.GetString(StaticVariables.DailyBonusData), DateFormat, CultureInfo.InvariantCulture);
            days = (int)(today - last).TotalDays;
        }
        if (days <= 0)
            return 0;
        PlayerPrefs.SetString(StaticVariables.DailyBonusData, today.ToString(DateFormat, CultureInfo.InvariantCulture));
        return days;
    }
}
