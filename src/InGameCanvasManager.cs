/*
 * Drives the in-level overlay: FinishMenu, CrashMenu and ShortcutMenu swap the main canvas for the
 * finish canvas, choose which buttons show, and start CrashDelay to fade audio and then freeze
 * time. Reward buttons appear only when AdManager reports a loaded reward ad. watchRewardAd shows
 * that ad, and respawnGame either doubles the finish money or resumes play after a crash. Restart
 * and next-level paths reload scenes, and stored ad counters decide whether an interstitial is
 * shown first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InGameCanvasManager : MonoBehaviour 
{
	public static InGameCanvasManager instance;

	public Canvas mainCanvas;
	public Canvas finishCanvas;

	public Button nextLevelButton;
	public Button resumeButton;
	public Button rewardButtonCrash;
	public Button rewardButtonFinish;
	public Text rewardButtonFinishText1;
	public Button rewardButtonTime;

	public Text pauseText;
	public GameObject loadingImage;

	/// <summary>
	/// A stored SoundCheck of 1 keeps audio muted when resuming.
	/// </summary>
	int soundcheck;

	bool showAdOnce;
	bool restartGameOnce;
	bool mainMenu;
	int adCountActivator;
	/// <summary>
	/// Only 1 and 2 are accepted; Awake turns any other stored value, including a missing key, into
	/// 1.
	/// </summary>
	int adSelector = 1;

	/// <summary>
	/// Shared with CrashDelay, which ramps this from 0 to 0.5. watchRewardAd jumps it to 0.5 so a
	/// running fade stops on its next frame.
	/// </summary>
	float lerpValue;

	bool isFinish;
	int earnedMoney;

	void Awake () 
	{
		instance = this;
		soundcheck = PlayerPrefs.GetInt ("SoundCheck");
		mainCanvas.gameObject.SetActive (true);
		finishCanvas.gameObject.SetActive (false);
		showAdOnce = false;
		restartGameOnce = false;
		mainMenu = false;
		isFinish = false;

		adCountActivator = PlayerPrefs.GetInt ("AdCountActivator");
		adSelector = PlayerPrefs.GetInt ("AdSelector");

		if (adSelector != 1 && adSelector != 2) 
		{
			adSelector = 1;
		}
	}

	public void FinishMenu(int money)
	{
		earnedMoney = money;
		isFinish = true;
		lerpValue = 0;

		if (AdManager.instance.IsRewardLoaded()) 
		{
			StartCoroutine (CrashDelay ());

			mainCanvas.gameObject.SetActive (false);
			finishCanvas.gameObject.SetActive (true);
			pauseText.text = "GREAT! YOU EARNED: $" + money;
			rewardButtonFinishText1.text = "GET   2 x $" + earnedMoney;
			nextLevelButton.gameObject.SetActive (true);
			resumeButton.gameObject.SetActive (false);
			rewardButtonCrash.gameObject.SetActive (false);
			rewardButtonFinish.gameObject.SetActive (true);
			rewardButtonTime.gameObject.SetActive (false);
		} 
		else 
		{
			StartCoroutine (CrashDelay ());

			mainCanvas.gameObject.SetActive (false);
			finishCanvas.gameObject.SetActive (true);
			pauseText.text = "GREAT! YOU EARNED: $" + money;
			nextLevelButton.gameObject.SetActive (true);
			resumeButton.gameObject.SetActive (false);
			rewardButtonCrash.gameObject.SetActive (false);
			rewardButtonFinish.gameObject.SetActive (false);
			rewardButtonTime.gameObject.SetActive (false);
		}
	}

	public void CrashMenu ()
	{
		lerpValue = 0;
		GoogleAnalyticsV4.instance.LogScreen ("Crash");

		if (AdManager.instance.IsRewardLoaded()) 
		{
			StartCoroutine (CrashDelay ());

			mainCanvas.gameObject.SetActive (false);
			finishCanvas.gameObject.SetActive (true);
			pauseText.text = "OOPS, GAME OVER!";
			nextLevelButton.gameObject.SetActive (false);
			resumeButton.gameObject.SetActive (false);
			rewardButtonCrash.gameObject.SetActive (true);
			rewardButtonFinish.gameObject.SetActive (false);

			// When the timer has run out, the time reward replaces the crash reward, so
			// respawnGame later adds time instead of resetting lives.
			if (Timer.instance.getTimeLeft () == 0) 
			{
				rewardButtonCrash.gameObject.SetActive (false);
				rewardButtonTime.gameObject.SetActive (true);
			}
		} 
		else 
		{
			StartCoroutine (CrashDelay ());

			mainCanvas.gameObject.SetActive (false);
			finishCanvas.gameObject.SetActive (true);
			pauseText.text = "OOPS, GAME OVER!";
			nextLevelButton.gameObject.SetActive (false);
			resumeButton.gameObject.SetActive (false);
			rewardButtonCrash.gameObject.SetActive (false);
			rewardButtonFinish.gameObject.SetActive (false);
			rewardButtonTime.gameObject.SetActive (false);
		}
	}

	public void ShortcutMenu ()
	{
		StartCoroutine (CrashDelay ());

		mainCanvas.gameObject.SetActive (false);
		finishCanvas.gameObject.SetActive (true);
		pauseText.text = "SHORTCUTS AREN'T ALLOWED!";
		nextLevelButton.gameObject.SetActive (false);
		resumeButton.gameObject.SetActive (false);
		rewardButtonCrash.gameObject.SetActive (false);
		rewardButtonFinish.gameObject.SetActive (false);
		rewardButtonTime.gameObject.SetActive (false);
	}

	public void PauseMenu ()
	{
		// Freezes at once, without the CrashDelay fade.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		mainCanvas.gameObject.SetActive (false);
		finishCanvas.gameObject.SetActive (true);
		nextLevelButton.gameObject.SetActive (false);
		resumeButton.gameObject.SetActive (true);
		rewardButtonCrash.gameObject.SetActive (false);
		rewardButtonFinish.gameObject.SetActive (false);
		rewardButtonTime.gameObject.SetActive (false);
		pauseText.text = "GAME PAUSED";
	}

	public void resumeLevel ()
	{
		Time.timeScale = 1;

		// Audio comes back only when SoundCheck is not 1, and the audio pause is cleared only in
		// that branch.
		if (soundcheck != 1) 
		{
			AudioListener.volume = 1;
			AudioListener.pause = false;
		}
		else 
		{
			AudioListener.volume = 0;
		}

		mainCanvas.gameObject.SetActive (true);
		finishCanvas.gameObject.SetActive (false);
	}

	public void goNextLevel ()
	{
		loadingImage.gameObject.SetActive (true);

		Time.timeScale = 1;

		if (SoundManager.instance != null) 
		{
			SoundManager.instance.stopAmbientSound ();
		}

		// Sets the NextLevel flag before loading build index 1 through LoadingScreenManager.
		PlayerPrefs.SetInt ("NextLevel", 1);
		LoadingScreenManager.LoadScene (1);
	}

	/// <summary>
	/// With adSelector 1, an interstitial shows on every other restart across scene loads. A stored
	/// AdCountActivator of 0 shows the ad and stores 1; the next load reads 1, restarts directly
	/// and stores 0. With adSelector 2 the ad shows each time, and showAdOnce limits it to one per
	/// scene.
	/// </summary>
	public void showAdRestart ()
	{
		if (adSelector == 1) 
		{
			if (adCountActivator == 0) 
			{
				PlayerPrefs.SetInt ("AdCountActivator", 1);
				if (!showAdOnce) 
				{
					showAdOnce = true;
					AdManager.instance.ShowInterstitialAd ();
					loadingImage.gameObject.SetActive (true);
				}
			}
			else 
			{
				PlayerPrefs.SetInt ("AdCountActivator", 0);
				restartLevel ();
			}
		} 
		else if (adSelector == 2) 
		{
			if (!showAdOnce) 
			{
				showAdOnce = true;
				AdManager.instance.ShowInterstitialAd ();
				loadingImage.gameObject.SetActive (true);
			}
		}
	}

	public void restartLevel ()
	{
		// goMainMenu sets this flag, which turns a restart into a load of build index 1.
		if (mainMenu) 
		{
			loadingImage.gameObject.SetActive (true);
			Time.timeScale = 1;
			if (SoundManager.instance != null) 
			{
				SoundManager.instance.stopAmbientSound ();
			}
			LoadingScreenManager.LoadScene (1);
		} 
		else 
		{
			// Guards against loading the scene twice from repeated calls.
			if (!restartGameOnce) 
			{
				restartGameOnce = true;
				loadingImage.gameObject.SetActive (true);
				Time.timeScale = 1;
				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
			}
		}
	}

	public void goMainMenu ()
	{
		mainMenu = true;
	}

	public void watchRewardAd ()
	{
		lerpValue = 0.5f;
		AdManager.instance.ShowRewardAd ();

		rewardButtonCrash.gameObject.SetActive (false);
		rewardButtonFinish.gameObject.SetActive (false);
		rewardButtonTime.gameObject.SetActive (false);
	}

	public void respawnGame ()
	{
		if (isFinish) 
		{
			// On finish the reward is saved a second time, so the shown total is twice the earned
			// money; for example, 50 earned shows $100.
			GameManager.instance.saveRewardMoney ();
			pauseText.text = "NICE! YOU EARNED: $" + 2 * earnedMoney;
			rewardButtonFinish.gameObject.SetActive (false);
		} 
		else 
		{
			// Clears GameManager's finish flag so a later Crash or Finish can fire again.
			GameManager.instance.setFinishToFalse ();
			if (Timer.instance.getTimeLeft () == 0) 
			{
				Timer.instance.addMoreTime ();
				resumeLevel ();
			}
			else 
			{
				resumeLevel ();
				LifeManager.instance.resetLifes ();
			}
		}
	}

	/// <summary>
	/// Lowers volume linearly from 1 to 0.5 as lerpValue climbs by scaled frame time. It then sets
	/// the volume to 0, freezes time and pauses audio.
	/// </summary>
	IEnumerator CrashDelay () 
	{
		while (lerpValue < 0.5f) 
		{
			lerpValue += Time.deltaTime;
			AudioListener.volume = Mathf.Lerp (1, 0, lerpValue);
			yield return null;
		}

		Time.timeScale = 0;
		AudioListener.volume = 0;
		AudioListener.pause = true;
	}
}
