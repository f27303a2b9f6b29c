/*
 * On ActivateFinish, swaps the parking object for the finish object and shows an instruction text
 * for three seconds; Awake hides both the text and the finish object first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FinishManager : MonoBehaviour 
{
	public static FinishManager instance;
	public Text finishInfoText;
	public GameObject parking;
	public GameObject finish;

	void Awake () 
	{
		instance = this;

		finishInfoText.gameObject.SetActive (false);
		finish.gameObject.SetActive (false);
	}

	public void ActivateFinish () 
	{
		finishInfoText.gameObject.SetActive (true);
		finishInfoText.text = "STOP VEHICLE HERE\nRUN TO YOUR HOUSE";
		StartCoroutine (hideInfoText ());

		parking.gameObject.SetActive (false);
		finish.gameObject.SetActive (true);
	}

	IEnumerator hideInfoText ()
	{
		// This is a scaled-time wait, so the text stays up while the game is paused.
		yield return new WaitForSeconds (3f);
		finishInfoText.gameObject.SetActive (false);
	}
}
