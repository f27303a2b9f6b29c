/*
 * Holds one level's money and result. Awake loads the stored totals and already adds this level's
 * transport and level rewards to mainMoney. Finish and Crash fire at most once until
 * setFinishToFalse reopens them. Finish pays out only if checkpoint 1 was passed; otherwise it
 * shows the shortcut menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	public static GameManager instance;

	int mainMoney;
	int transportMoney;
	int levelMoney;

	int levelID;
	int finishedLevelID;

	bool checkPoint1;
	bool finish;
	int playCounter;

	bool saveRewardOnce;

	void Awake () 
	{
		instance = this;

		levelID = PlayerPrefs.GetInt ("LevelID");
		GoogleAnalyticsV4.instance.LogScreen ("Level" + levelID);
		finishedLevelID = PlayerPrefs.GetInt ("FinishedLevelID");
		mainMoney = PlayerPrefs.GetInt ("Money");
		// For levelID 530, TransportMoney is not read and stays 0.
		if (levelID != 530) 
		{
			transportMoney = PlayerPrefs.GetInt ("TransportMoney");
		}
		levelMoney = PlayerPrefs.GetInt ("LevelMoney");

		mainMoney = mainMoney + transportMoney + levelMoney;

		playCounter = PlayerPrefs.GetInt ("PlayCounter");
		playCounter = playCounter + 1;
		PlayerPrefs.SetInt ("PlayCounter", playCounter);
	}		

	public void setCheckpoint1 () 
	{
		checkPoint1 = true;
	}

	public void Finish () 
	{
		if (!finish) 
		{
			finish = true;

			if (checkPoint1) 
			{
				PlayerPrefs.SetInt ("Money", mainMoney);

				// Only a level above the stored best advances FinishedLevelID.
				if (levelID > finishedLevelID) 
				{
					if (levelID != 530) 
					{
						PlayerPrefs.SetInt ("FinishedLevelID", levelID);
					}
					GoogleAnalyticsV4.instance.LogScreen ("LevelFinished" + levelID);
				}

				InGameCanvasManager.instance.FinishMenu (transportMoney + levelMoney);
				GoogleAnalyticsV4.instance.LogScreen ("Finish");
	
			} 
			else 
			{
				InGameCanvasManager.instance.ShortcutMenu ();
				GoogleAnalyticsV4.instance.LogScreen ("Shortcut");
			}
		}
	}

	public void Crash () 
	{
		if (!finish) 
		{
			finish = true;
			InGameCanvasManager.instance.CrashMenu ();
			GoogleAnalyticsV4.instance.LogScreen ("Crash");
		}
	}

	/// <summary>
	/// Adds the rewards a second time, matching the doubled payout. With Money 100, TransportMoney
	/// 30 and LevelMoney 20, Finish stores 150 and this stores 200.
	/// </summary>
	public void saveRewardMoney () 
	{
		if (!saveRewardOnce) 
		{
			saveRewardOnce = true;
			mainMoney = mainMoney + transportMoney + levelMoney;
			PlayerPrefs.SetInt ("Money", mainMoney);
		}
	}

	public void setFinishToFalse () 
	{
		finish = false;
	}
}
