/*
 * Saves and loads LevelStats in PlayerPrefs under "stats" plus the level name, and returns a fresh
 * zero score when nothing is stored yet.
 */
using UnityEngine;


public class StatsManager : MonoBehaviour {

	public static void saveStats(LevelStats stats, LevelInfo l)
	{
		string lvl = l.originalName;
		string key = getKey(lvl);
		PlayerPrefs.SetString(key, stats.getXmlString());
	}
	
	public static LevelStats loadStats(LevelInfo l)
	{
        // Uses originalName as the key, matching saveStats.
        return loadStats(l.originalName);
	}
	
	public static LevelStats loadStats(string levelName)
	{
		string key = getKey(levelName);
		if(PlayerPrefs.HasKey(key))
		{
            return new LevelStats(PlayerPrefs.GetString(key));
		} else {
			return new LevelStats();
		}
	}
	
	private static string getKey(string levelName)
	{
		return "stats" + levelName;
	}
	
}
