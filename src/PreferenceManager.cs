/*
 * Wraps PlayerPrefs for saved progress: the furthest escape and riot levels, and the ads-removed
 * flag. Each level reads as 1 when never saved. The flag is true only when the stored value is
 * exactly 1, so a missing key or any other number means ads are shown.
 */
using UnityEngine;

public class PreferenceManager
{
    public const string ADS_REMOVED_PREFERENCE = "ADS_REMOVED_PREFERENCE";
    public const string ESCAPE_LEVEL_PREFERENCE = "ESCAPE_LEVEL_PREFERENCE";
    public const string RIOT_LEVEL_PREFERENCE = "RIOT_LEVEL_PREFERENCE";

    // Saved by the remove-ads purchase, which is not in this code.
    public static bool AdsRemoved
    {
        get
        {
            return PlayerPrefs.GetInt(ADS_REMOVED_PREFERENCE, 0) == 1;
        }
    }

    public static int getEscapeLevel()
    {
        return PlayerPrefs.GetInt(ESCAPE_LEVEL_PREFERENCE, 1);
    }

    public static void setEscapeLevel(int level)
    {
        PlayerPrefs.SetInt(ESCAPE_LEVEL_PREFERENCE, level);
    }

    public static int getRiotLevel()
    {
        return PlayerPrefs.GetInt(RIOT_LEVEL_PREFERENCE, 1);
    }

    public static void setRiotLevel(int level)
    {
        PlayerPrefs.SetInt(RIOT_LEVEL_PREFERENCE, level);
    }
}
