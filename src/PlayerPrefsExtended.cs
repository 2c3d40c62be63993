/*
 * Routes key-value storage calls either to the anti-cheat ObscuredPrefs store or to Unity's plain
 * PlayerPrefs. One static field, shared by every caller in the process, picks the store. Each
 * method switches on that field and forwards to the matching store's method of the same kind, so a
 * key is read back through whichever type was active when it was written. Bools are native under
 * OBSCURED but stored as ints 1 or 0 under PREFS. A save type matching neither case makes setters
 * and DeleteKey return false and getters return 0, an empty string or false.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public static class PlayerPrefsExtended  
{
    /// <summary>
    /// Public and static, so changing it from anywhere redirects all later calls; it starts as
    /// PREFS.
    /// </summary>
    public  static StatisticTackType _statisticSaveType = StatisticTackType.PREFS;

    public static bool HasKey(string key) 
    {
        switch (_statisticSaveType) 
        {
            case StatisticTackType.OBSCURED:
                if (ObscuredPrefs.HasKey(key) == true) {
                    return true;
                }
                break;
            
            case StatisticTackType.PREFS:
                if (PlayerPrefs.HasKey(key) == true) {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Returns true once the chosen store's delete has been called, whether or not the key existed.
    /// </summary>
    public static bool DeleteKey(string key) 
    {
        switch (_statisticSaveType) 
        {
            case StatisticTackType.OBSCURED:
                ObscuredPrefs.DeleteKey(key);
                return true;
                
            
            case StatisticTackType.PREFS:
                PlayerPrefs.DeleteKey(key);
                return true;
        }
        return false;
    }

    public static bool SetInt(string key, int value) 
    {
        switch (_statisticSaveType) 
        {
            case StatisticTackType.OBSCURED:
                ObscuredPrefs.SetInt(key, value);
                return true;
                
            
            case StatisticTackType.PREFS:
                PlayerPrefs.SetInt(key, value);
           
                return true;
        }
        return false;
    }

    public static bool SetString(string key, string value) 
    {
        switch (_statisticSaveType) 
        {
            case StatisticTackType.OBSCURED:
                ObscuredPrefs.SetString(key, value);
                return true;
                
            
            case StatisticTackType.PREFS:
                PlayerPrefs.SetString(key, value);
           
                return true;
        }
        return false;
    }

    public static bool SetBool(string key, bool value) 
    {
        switch (_statisticSaveType) 
        {
            case StatisticTackType.OBSCURED:
                ObscuredPrefs.SetBool(key, value);
                return true;
                
            
            case StatisticTackType.PREFS:
                // PlayerPrefs has no bool setter, so true is written as 1 and false as 0; GetBool
                // reverses this mapping.
                PlayerPrefs.SetInt(key, value == true ? 1 : 0);
                return true;
        }
        return false;
    }

    public static int GetInt(string key) 
    {
        switch (_statisticSaveType) 
        {
            case StatisticTackType.OBSCURED:
                return ObscuredPrefs.GetInt(key);
            
            case StatisticTackType.PREFS:
                return PlayerPrefs.GetInt(key);
        }
        return 0;
    }

    public static string GetString(string key) 
    {
        switch (_statisticSaveType) 
        {
            case StatisticTackType.OBSCURED:
                return ObscuredPrefs.GetString(key);
            
            case StatisticTackType.PREFS:
                return PlayerPrefs.GetString(key);
        }
        return string.Empty;
    }

    public static bool GetBool(string key) 
    {
        switch (_statisticSaveType) 
        {
            case StatisticTackType.OBSCURED:
                return ObscuredPrefs.GetBool(key);
            
            case StatisticTackType.PREFS:
                // Only a stored 1 reads as true; a missing key reads as 0 and so false, as would
                // any other number such as 2.
                bool result = PlayerPrefs.GetInt(key) == 1 ? true : false;
                return result;
        }
        return false;
    }

    
}
