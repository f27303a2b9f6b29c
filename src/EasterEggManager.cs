/*
 * Tracks five collectible eggs whose found state persists in PlayerPrefs keys Egg1 to Egg5. Awake
 * hides eggs already found, and each pickup hides its egg, stores 1, plays a sound and shows a
 * message. All messages share one text element and one hide coroutine, so StopAllCoroutines before
 * each show cancels an earlier pending hide and restarts the five-second timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EasterEggManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake; the last instance to wake is the one reached.
	/// </summary>
	public static EasterEggManager instance;
	public GameObject eggObject1;
	public GameObject eggObject2;
	public GameObject eggObject3;
	public GameObject eggObject4;
	public GameObject eggObject5;

	public Text giftText;
	
	int egg1;
	int egg2;
	int egg3;
	int egg4;
	int egg5;

	void Awake () 
	{
		instance = this;

		egg1 = PlayerPrefs.GetInt("Egg1");
		egg2 = PlayerPrefs.GetInt("Egg2");
		egg3 = PlayerPrefs.GetInt("Egg3");
		egg4 = PlayerPrefs.GetInt("Egg4");
		egg5 = PlayerPrefs.GetInt("Egg5");

		// The null check lets a scene leave out some egg objects, and only a stored value of
		// exactly 1 hides an egg.
		if (egg1 == 1 && eggObject1 != null) 
		{
			eggObject1.gameObject.SetActive (false);
		}

		if (egg2 == 1 && eggObject2 != null) 
		{
			eggObject2.gameObject.SetActive (false);
		}

		if (egg3 == 1 && eggObject3 != null) 
		{
			eggObject3.gameObject.SetActive (false);
		}

		if (egg4 == 1 && eggObject4 != null) 
		{
			eggObject4.gameObject.SetActive (false);
		}

		if (egg5 == 1 && eggObject5 != null) 
		{
			eggObject5.gameObject.SetActive (false);
		}
	}

	public void PickupEgg1 () 
	{
		eggObject1.gameObject.SetActive (false);

		// Awake reads this back on later loads to keep this egg hidden.
		PlayerPrefs.SetInt ("Egg1", 1);

		SoundManager.instance.PickupSound ();

		// Cancels a pending hide from an earlier message so this one stays up the full five
		// seconds.
		StopAllCoroutines ();
		giftText.text = "YOU FOUND A GIFT";
		giftText.gameObject.SetActive (true);
		StartCoroutine (hideGiftText ());
	}

	public void PickupEgg2 () 
	{
		eggObject2.gameObject.SetActive (false);

		PlayerPrefs.SetInt ("Egg2", 1);

		SoundManager.instance.PickupSound ();

		StopAllCoroutines ();
		giftText.text = "YOU FOUND A GIFT";
		giftText.gameObject.SetActive (true);
		StartCoroutine (hideGiftText ());
	}

	public void PickupEgg3 () 
	{
		eggObject3.gameObject.SetActive (false);

		PlayerPrefs.SetInt ("Egg3", 1);

		SoundManager.instance.PickupSound ();

		StopAllCoroutines ();
		giftText.text = "YOU FOUND A GIFT";
		giftText.gameObject.SetActive (true);
		StartCoroutine (hideGiftText ());
	}

	public void PickupEgg4 () 
	{
		eggObject4.gameObject.SetActive (false);

		PlayerPrefs.SetInt ("Egg4", 1);

		SoundManager.instance.PickupSound ();

		StopAllCoroutines ();
		giftText.text = "YOU FOUND A GIFT";
		giftText.gameObject.SetActive (true);
		StartCoroutine (hideGiftText ());
	}

	public void PickupEgg5 () 
	{
		eggObject5.gameObject.SetActive (false);

		PlayerPrefs.SetInt ("Egg5", 1);

		SoundManager.instance.PickupSound ();

		StopAllCoroutines ();
		giftText.text = "YOU FOUND A GIFT";
		giftText.gameObject.SetActive (true);
		StartCoroutine (hideGiftText ());
	}

	/// <summary>
	/// Overwrites the shared gift text; a later pickup sets its own message again, and each call
	/// stops an earlier hide, so the text stays up for the whole delay.
	/// </summary>
	public void CantPickupEggWithCharacter () 
	{
		StopAllCoroutines ();
		giftText.text = "CAN BE COLLECTED ONLY BY VEHICLE";
		giftText.gameObject.SetActive (true);
		StartCoroutine (hideGiftText ());
	}

	/// <summary>
	/// Waits five seconds of scaled time, so it stalls while Time.timeScale is 0. It then hides the
	/// text and resets it to the gift message.
	/// </summary>
	IEnumerator hideGiftText () 
	{
		yield return new WaitForSeconds (5f);
		giftText.gameObject.SetActive (false);
		giftText.text = "YOU FOUND A GIFT";
	}
}
