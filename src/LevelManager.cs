/*
 * Loads every asset under the Resources "Levels" folder at Awake into a static, ordered list of
 * LevelInfo, and keeps two kinds of per-player state in PlayerPrefs: which level is selected and
 * whether each level is locked. Lock state is stored as an int under "lock" plus the level's
 * originalName. A missing key reads as locked, so nothing is open until unlockFirstLevel or
 * unlockLevel writes a key. Most static methods index levelinfos and so need prepareLevels to have
 * run first; getSelectedLevel and lockAllLevels only log a warning if it has not.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    const string levelspath = "Levels/";

    /// <summary>
    /// Refreshed from PlayerPrefs in Start; setSelectedLevel writes only PlayerPrefs and leaves
    /// this field as it was.
    /// </summary>
    protected static LevelInfo selectedLevel = null;
    static bool levelsPrepared = false;

    /// <summary>
    /// These are the only two ints that isLevelLocked accepts; any other stored value logs a
    /// warning and reads as locked.
    /// </summary>
    enum levelLocked { yes = 0, no = 1 }

    /// <summary>
    /// List order defines the first level, previous/next neighbours and the order in which
    /// unlockNextLevel opens levels.
    /// </summary>
    static public List<LevelInfo> levelinfos { get; private set; }

    public static LevelInfo levelSelectionLevel { get; set; }

    void Awake()
    {
        prepareLevels();
    }

    void Start()
    {
        selectedLevel = getSelectedLevel();
        levelSelectionLevel = getLevelSelectionLevel();
    }

    private static void prepareLevels()
    {
        // A new list is made on each call, so a second Awake rebuilds the list instead of
        // appending duplicates.
        levelinfos = new List<LevelInfo>();

        Object[] levels = Resources.LoadAll("Levels");

        foreach (Object level in levels)
        {
            // Each entry is the folder prefix plus the asset name, e.g. an asset named Level1
            // becomes "Levels/Level1".
            levelinfos.Add(new LevelInfo(levelspath + level.name));
        }

        levelsPrepared = true;
    }

    public static void unlockFirstLevel()
    {
        // Indexing element 0 throws if the Levels folder yielded no assets.
        unlockLevel(levelinfos[0]);
    }


    public static LevelInfo getSelectedLevel()
    {
        if (!levelsPrepared)
        {
            Debug.LogWarning("Levels not prepared, errors might occur, or something wrong with" +
                    " this validation. Try Script Execution Order.");
        }

        string key = getKeySelectedLevel();

        // With no stored selection, the first level is saved as the selection, so later calls read
        // it from PlayerPrefs.
        if (!PlayerPrefs.HasKey(key))
        {
            setSelectedLevel(levelinfos[0]);
            return levelinfos[0];
        }

        var levelName = PlayerPrefs.GetString(key);
        // The result is a newly built LevelInfo, not the instance held in levelinfos.
        return new LevelInfo(levelspath + levelName);
    }

    public static void setSelectedLevel(LevelInfo l)
    {
        // Stores originalName; getSelectedLevel rebuilds the LevelInfo by putting levelspath in
        // front of it.
        setSelectedLevel(l.originalName);
    }

    public static void setSelectedLevel(string levelName)
    {
        string key = getKeySelectedLevel();
        PlayerPrefs.SetString(key, levelName);
    }

    private static LevelInfo getLevelSelectionLevel()
    {
        return new LevelInfo("LegacyLevels/selectionLevel");
    }

    /// <summary>
    /// Returns the level just before the first locked one in list order, or the last level if none
    /// is locked. For example, with A and B unlocked and C locked it returns B; if the first level
    /// is locked, getPreviousLevel gives null.
    /// </summary>
    private static LevelInfo getLastUnlockedLevel()
    {
        LevelInfo firstLockedLevel = null;

        foreach (var lvl in levelinfos)
        {
            if (isLevelLocked(lvl))
            {
                firstLockedLevel = lvl;
                break;
            }
        }

        LevelInfo lastUnlocked;

        if (firstLockedLevel == null)
        {
            lastUnlocked = levelinfos[levelinfos.Count - 1];
        }
        else
        {
            lastUnlocked = getPreviousLevel(firstLockedLevel);
        }

        return lastUnlocked;
    }

    public static LevelInfo getPreviousLevel(LevelInfo l)
    {
        if (l == null)
        {
            Debug.LogWarning("Passing null as parameter");
            return null;
        }

        // IndexOf gives -1 for a level not in the list, which becomes -2 here and leads to null.
        int ind = levelinfos.IndexOf(l);
        ind--;

        if (ind >= 0)
        {
            return levelinfos[ind];
        }

        return null;
    }

    public static LevelInfo getNextLevel(LevelInfo l)
    {
        if (l == null)
        {
            Debug.LogWarning("Passing null as parameter");
        }

        // Unlike getPreviousLevel this does not return on null: IndexOf gives -1, so a null or
        // unknown level yields the first level.
        int ind = levelinfos.IndexOf(l);
        ind++;

        if (ind < levelinfos.Count)
        {
            return levelinfos[ind];
        }

        return null;
    }



    public static void lockAllLevels()
    {
        print("Locking all levels");
        if (!levelsPrepared)
        {
            Debug.LogWarning("Levels not prepared, errors might occur, or something wrong with" +
                    " this validation. Try Script Execution Order.");
        }

        foreach (LevelInfo lvl in levelinfos)
        {
            lockLevel(lvl);
        }
    }

    public static void unlockAllLevels()
    {
        foreach (LevelInfo lvl in levelinfos)
        {
            unlockLevel(lvl);
        }
    }


    public static void lockLevel(LevelInfo l)
    {
        string key = getKey(l.originalName);
        PlayerPrefs.SetInt(key, (int)levelLocked.yes);
    }

    public static void unlockLevel(LevelInfo l)
    {
        string key = getKey(l.originalName);
        PlayerPrefs.SetInt(key, (int)levelLocked.no);
    }

    public static void unlockNextLevel()
    {
        print("Unlocking next level");

        // Opens only the first locked level in list order, even when later levels are unlocked; if
        // all are unlocked it does nothing.
        foreach (LevelInfo lvl in levelinfos)
        {
            if (!isLevelLocked(lvl))
            {
                continue;
            }

            unlockLevel(lvl);
            break;
        }
    }

    public static bool isLevelLocked(LevelInfo l)
    {
        return isLevelLocked(l.originalName);
    }

    public static bool isLevelLocked(string originalName)
    {
        string key = getKey(originalName);

        // A level never written to PlayerPrefs counts as locked.
        if (!PlayerPrefs.HasKey(key))
        {
            return true;
        }

        if (PlayerPrefs.GetInt(key) == (int)levelLocked.yes)
        {
            return true;
        }

        if (PlayerPrefs.GetInt(key) == (int)levelLocked.no)
        {
            return false;
        }

        Debug.LogWarning("check locking levels..");
        return true;
    }

    static string getKey(string levelName)
    {
        // A level named L is stored under the key "lockL".
        return "lock" + levelName;
    }

    // name is explanatory !
    static string getKeySelectedLevel()
    {
        return "selectedLevel";
    }
}
