/*
 * Keeps level progress in PlayerPrefs for 30 levels. On first run, OnStart stores one JSON
 * DataStore record per level under "Lvl" plus its number and unlocks level 1; on later runs it
 * hides the lock overlays up to the given level. OnLevelComplete raises the saved "LevelCompleted"
 * mark and counts completions for an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using System;



public class DataManager{
	public static DataStore ds;
	public static string data;

	public static void OnStart(int currentLevel)
	{
		UIManager.adscounter = 0;
		Debug.Log ("Current Level : "+currentLevel);

		if (PlayerPrefs.HasKey ("LevelCompleted")) 
		{

			int i = 1;
			for (; i <= currentLevel-1 ; i++)
			{
				Debug.Log ("Current Level : "+currentLevel.ToString());
				UIManager.instance.Levels [i - 1].GetComponent<LevelEditor> ().levelLock.SetActive (false);

			}
			if (currentLevel <= 30) {
				UIManager.instance.Levels [i - 1].GetComponent<LevelEditor> ().levelLock.SetActive (false);
			} 

		}
		else
		{
			ds = new DataStore (1, false, false, 0);
			data = JsonUtility.ToJson (ds);
			PlayerPrefs.SetString ("Lvl" + 1,data);
			UIManager.instance.Levels [0].GetComponent<LevelEditor> ().levelLock.SetActive (false);
			for (int i = 2; i <= 30; i++)
			{
				ds = new DataStore (i,true, false, 0); 
				data = JsonUtility.ToJson (ds);
				PlayerPrefs.SetString ("Lvl" + i,data);
			}

		}

	}

	public static int OnLevelComplete(int currentLevel,string currentLevelName,int starsCollected) 
	{
		UIManager.adscounter++;
		// The ad shows only on the first completion after OnStart resets the counter.
		if(UIManager.adscounter==1)
		{
			AdsManager.SharedObject ().ShowAdmobInterstitial ();
			Debug.Log ("adscall");
		}
		// Keeps everything after the first five characters, so "Level12" gives "12".
		string levelNumber = currentLevelName.Substring (5);
		Debug.Log ("currentLevelNumber : " + levelNumber);
		Debug.Log ("currentLevel : " + currentLevel);
		currentLevelName = "Lvl" + levelNumber;
		Debug.Log ("currentLevelName : " + currentLevelName);
		string getLevelInfoData = PlayerPrefs.GetString (currentLevelName); 	
		Debug.Log ("currentLvlName :"+getLevelInfoData);

		// GetInt returns 0 for a missing key, so the first completion always stores.
		if (PlayerPrefs.GetInt("LevelCompleted") < currentLevel) {
			PlayerPrefs.SetInt ("LevelCompleted", currentLevel);
		} 

		Debug.Log ("abc  "+starsCollected);

		return currentLevel;
	}
}


[Serializable]
public class DataStore
{
	public int levelNo;
	public bool isLevelLocked;
	public bool isLevelCompleted;
	public int star;
	public static string abcLevelNo;
	public DataStore(){}
	public DataStore(int levelNo,bool isLevelLocked,bool isLevelCompleted,int star)
	{
		this.levelNo = levelNo;
		this.isLevelLocked = isLevelLocked;
		this.isLevelCompleted = isLevelCompleted;
		this.star = star;
		// This field is static, so it holds the number of the most recently constructed record.
		abcLevelNo = levelNo.ToString ();
	}

}
