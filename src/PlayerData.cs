/*
 * Holds the player's settings, coins, scores, saved board strings and booster prices as static
 * fields backed by PlayerPrefs. Until LoadData runs, the static fields keep their C# defaults.
 * LoadData fills every field from PlayerPrefs, using game defaults where nothing is stored, and
 * then raises eOnDataLoaded. Each setter writes through to PlayerPrefs, and the coins, score and
 * maxscore setters also raise eOnDataChanged, the event that views use to refresh.
 */
using UnityEngine;

public class PlayerData 
{
    static int startBoosterPriceDelete = 50;
    static int startBoosterPriceStop = 100;

    static int[] curBoosterPrice;

    public static string eOnDataLoaded = "OnDataLoaded";
    public static string eOnDataChanged = "OnDataChanged";

    /// <summary>
    /// Coins earned in the current round; WinDialogBehaviour adds them to coins when the win dialog
    /// finishes counting.
    /// </summary>
    public static int newCouns = 0;

    #region Settings

    /// <summary>
    /// Prefix of the per-booster price keys; the BoosterType name is appended, so each booster
    /// keeps its own price entry.
    /// </summary>
    public static string curBoosterPriceTag = "curBoosterPrice";

    public static string isRatedTag = "isRated";
    static bool _isRated;
    public static bool isRated
    {
        get
        {
            return _isRated;
        }
        set
        {
            _isRated = value;
            // Bool settings are stored as 1 or 0 and are written without PlayerPrefs.Save, unlike
            // the coin and score values.
            PlayerPrefs.SetInt(isRatedTag, value ? 1 : 0);
        }
    }

    /// <summary>
    /// Help flags for the trash and stop boosters; PlayGUI sets them false once the help has been
    /// shown.
    /// </summary>
    public static PrefsBool isBHelpTrash = new PrefsBool("BHelpTrashTag", true);
    public static PrefsBool isBHelpStop = new PrefsBool("BHelpStopTag", true);

    public static string isAdsTag = "isAds";
    static bool _isAds;
    public static bool isAds
    {
        get
        {
            return _isAds;
        }
        set
        {
            _isAds = value;
            PlayerPrefs.SetInt(isAdsTag, value ? 1 : 0);
        }
    }
    public static string isDoubleCoinsTag = "isDoubleCoins";
    static bool _isDoubleCoins;
    public static bool isDoubleCoins
    {
        get
        {
            return _isDoubleCoins;
        }
        set
        {
            _isDoubleCoins = value;
            PlayerPrefs.SetInt(isDoubleCoinsTag, value ? 1 : 0);
        }
    }

    public static string isMusikTag = "isMusik";
    static bool _isMusik;
    public static bool isMusik
    {
        get
        {
            return _isMusik;
        }
        set
        {
            _isMusik = value;
            PlayerPrefs.SetInt(isMusikTag, value ? 1 : 0);
        }
    }

    public static string isActiveGPSTag = "isActiveGPS";
    static bool _isActiveGPS;
    public static bool isActiveGPS 
    {
        get
        {
            return _isActiveGPS;
        }
        set
        {
            _isActiveGPS = value;
            PlayerPrefs.SetInt(isActiveGPSTag, value ? 1 : 0);
        }
    }

    public static string isSoundTag = "isSound";
    static bool _isSound;
    public static bool isSound
    {
        get
        {
            return _isSound;
        }
        set
        {
            _isSound = value;
            PlayerPrefs.SetInt(isSoundTag, value ? 1 : 0);
        }
    }

    public static string isFirstStartTag = "isFirstStart";
    static bool _isFirstStart;
    public static bool isFirstStart
    {
        get
        {
            return _isFirstStart;
        }
        set
        {
            _isFirstStart = value;
            PlayerPrefs.SetInt(isFirstStartTag, value ? 1 : 0);
        }
    }


    #endregion
    public static string coinsTag = "coins";
    static int _coins;
    public static int coins
    {
        get
        {
            return _coins;
        }
        set
        {
            // Setting the same value does nothing: nothing is saved and no eOnDataChanged is
            // raised.
            if(value != _coins)
            {
                _coins = value;
                PlayerPrefs.SetInt(coinsTag, value);
                PlayerPrefs.Save();

                // Views such as MaxScoreView compare values themselves, because this event does
                // not say which field changed.
                EventManager.SetEvent(eOnDataChanged, null);
            }
        }
    }

    public static string scoreTag = "score";
    static int _score;
    public static int score
    {
        get
        {
            return _score;
        }
        set
        {
            if (value != _score)
            {
                _score = value;
                PlayerPrefs.SetInt(scoreTag, value);
                PlayerPrefs.Save();

                EventManager.SetEvent(eOnDataChanged, null);
            }
        }
    }

    public static string maxscoreTag = "maxscore";
    static int _maxscore;
    public static int maxscore
    {
        get
        {
            return _maxscore;
        }
        set
        {
            if (value != _maxscore)
            {
                _maxscore = value;
                PlayerPrefs.SetInt(maxscoreTag, value);
                PlayerPrefs.Save();

                EventManager.SetEvent(eOnDataChanged, null);
            }
        }
    }

    public static string gridStateTag = "gridState";
    static string _gridState;
    public static string gridState
    {
        get
        {
            return _gridState;
        }
        // Saved and flushed on every assignment, with no event, even when the value is unchanged.
        set
        {
            _gridState = value;
            PlayerPrefs.SetString(gridStateTag, value);
            PlayerPrefs.Save();
        }
    }

    public static string extriderStateTag = "extriderState";
    static string _extriderState;
    public static string extriderState
    {
        get
        {
            return _extriderState;
        }
        set
        {
            _extriderState = value;
            PlayerPrefs.SetString(extriderStateTag, value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Starting price: 50 for trash and 100 for every other booster type.
    /// </summary>
    static int BoosterPrice(BoosterType type)
    {
        return type == BoosterType.trash ? startBoosterPriceDelete : startBoosterPriceStop;
    }

    public static void SetStartBoosterPrice(BoosterType type)
    {
        PlayerPrefs.SetInt(curBoosterPriceTag + type, BoosterPrice(type));
        EventManager.SetEvent(eOnDataChanged, null);
    }

    public static void SetNextBoosterPrice(BoosterType type)
    {
        // Raises the price by 50 until it reaches 250, then leaves it there; e.g. stop goes 100,
        // 150, 200, 250, 250. A price already at 250 or more is written back unchanged.
        int price = GetBoosterPrice(type);
        if (price < 250) price += 50;
        PlayerPrefs.SetInt(curBoosterPriceTag + type, price);
        EventManager.SetEvent(eOnDataChanged, null);
    }

    public static int GetBoosterPrice(BoosterType type)
    {
        // Until a price is stored, the starting price for the type is returned.
        return PlayerPrefs.GetInt(curBoosterPriceTag + type, BoosterPrice(type));
    }

    public static void LoadData()
    {
        // Defaults for a fresh install: music, sound, ads and first start on; rated, GPS and
        // double coins off; 500 coins and empty board strings.
        _isRated = PlayerPrefs.GetInt(isRatedTag, 0) == 1 ? true : false;

        _isMusik = PlayerPrefs.GetInt(isMusikTag, 1) == 1 ? true : false;
        _isSound = PlayerPrefs.GetInt(isSoundTag, 1) == 1 ? true : false;

        _isFirstStart = PlayerPrefs.GetInt(isFirstStartTag, 1) == 1 ? true : false;

        _isAds = PlayerPrefs.GetInt(isAdsTag, 1) == 1 ? true : false;
        _isActiveGPS = PlayerPrefs.GetInt(isActiveGPSTag, 0) == 1 ? true : false;
        _isDoubleCoins = PlayerPrefs.GetInt(isDoubleCoinsTag, 0) == 1 ? true : false;

        _coins = PlayerPrefs.GetInt(coinsTag, 500);
        _score = PlayerPrefs.GetInt(scoreTag, 0);
        _maxscore = PlayerPrefs.GetInt(maxscoreTag, 0);

        _gridState = PlayerPrefs.GetString(gridStateTag, string.Empty);
        _extriderState = PlayerPrefs.GetString(extriderStateTag, string.Empty);

        // Raised after every field is filled, so listeners read consistent values.
        EventManager.SetEvent(eOnDataLoaded, null);
    }
}
