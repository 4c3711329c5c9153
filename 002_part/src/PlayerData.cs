/*
 * Caches saved player progress in static fields backed by PlayerPrefs: high score, coin total,
 * control type and upgrade levels, plus a fixed table of upgrade prices. Setup runs from Awake. It
 * loads every cached value and builds the price table, so it must run before anything indexes
 * curUpgrade or upgradePrice, which stay null until then. Each Set method writes its key, saves,
 * and updates the matching static. The Liked flag has no cache and is read and written straight
 * from PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData : MonoBehaviour
{
    public static int       highScore;
    public static int       coinTotal;
    public static int       controlType;
    /// <summary>
    /// Five slots; GetUpgrades fills indexes 1 to 4 from keys CurUpgrade1 to CurUpgrade4 and leaves
    /// index 0 at 0.
    /// </summary>
    public static int[]     curUpgrade;
    public static int[]     upgradePrice;
    
    public void Awake ()
    {
        Setup ();
    }
    
    public static void  Setup ()
    {
        GetCoins ();   
        GetUpgrades ();
        GetControls ();
        GetHighScore ();
        
        // Upgrade prices
        upgradePrice = new int[6];
        // The index is the level being bought; each price doubles, from 500 up to 8000, and index
        // 0 stays 0.
        upgradePrice[1] = 500;
        upgradePrice[2] = 1000;
        upgradePrice[3] = 2000; 
        upgradePrice[4] = 4000;
        upgradePrice[5] = 8000;
    }
    
    public static void  GetHighScore ()
    {
        highScore = PlayerPrefs.GetInt ("HighScore", 0);
    }
    
    public static void  SetHighScore (int _num)
    {
        PlayerPrefs.SetInt ("HighScore", _num);
        PlayerPrefs.Save ();
        highScore = PlayerPrefs.GetInt ("HighScore", 0);
    }

    public static int  GetLiked ()
    {
        PlayerPrefs.GetInt ("Liked", 0);
        PlayerPrefs.Save ();
        return PlayerPrefs.GetInt ("Liked", 0);
    }
    
    public static void  SetLiked ()
    {
        PlayerPrefs.SetInt ("Liked", 1);
        PlayerPrefs.Save ();
    }
    public static void  GetCoins ()
    {
        coinTotal = PlayerPrefs.GetInt ("CoinTotal", 0);
    }

    public static void  SetCoins (int _num)
    {
        PlayerPrefs.SetInt ("CoinTotal", _num);
        coinTotal = PlayerPrefs.GetInt ("CoinTotal", 0);
        PlayerPrefs.Save ();
    }
    
    public static void  GetUpgrades ()
    {
        curUpgrade = new int[5];
        GetUpgrade (1);
        GetUpgrade (2);
        GetUpgrade (3);
        GetUpgrade (4);
    }
    
    public static void  GetUpgrade (int _type)
    {
        curUpgrade[_type] = PlayerPrefs.GetInt ("CurUpgrade" + _type, 0);
        PlayerPrefs.Save ();
    }
    
    public static void  SetUpgrade (int _type, int _num)
    {
        curUpgrade[_type] = _num;
        PlayerPrefs.SetInt ("CurUpgrade" + _type, _num);
        PlayerPrefs.Save ();
    }

    public static void  GetControls ()
    {
        controlType = PlayerPrefs.GetInt ("ControlType", -1);      
        PlayerPrefs.Save ();
    }
    
    public static void  SetControls (int _num)
    {
        controlType = _num;
        PlayerPrefs.SetInt ("ControlType", _num);
        PlayerPrefs.Save ();
    }
}
