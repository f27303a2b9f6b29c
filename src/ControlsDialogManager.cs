/*
 * Shows a one-time control-choice dialog with the game frozen, then stores the choice and applies
 * it to RCC_Settings on later loads.
 */
using UnityEngine;

public class ControlsDialogManager : MonoBehaviour 
{
	public GameObject controlsDialog;

	void Awake () 
	{
		// ControlType 1 enables the steering wheel and 2 the accelerometer, while 3 (arrows)
		// leaves both flags false. A missing ControlsDialog key reads as 0, so the dialog is
		// shown.
		if (PlayerPrefs.GetInt ("ControlsDialog") == 1) 
		{
			RCC_Settings.instance.useSteeringWheelForSteering = PlayerPrefs.GetInt ("ControlType") == 1;
			RCC_Settings.instance.useAccelerometerForSteering = PlayerPrefs.GetInt ("ControlType") == 2;
			controlsDialog.gameObject.SetActive (false);
			Time.timeScale = 1;
		} 
		else 
		{
			// A time scale of 0 holds gameplay until one of the select methods restores it to 1.
			Time.timeScale = 0;
			controlsDialog.gameObject.SetActive (true);
		}
	}

	public void selectArrows ()
	{
		RCC_Settings.instance.useAccelerometerForSteering = false;
		RCC_Settings.instance.useSteeringWheelForSteering = false;
		PlayerPrefs.SetInt ("ControlsDialog", 1);
		PlayerPrefs.SetInt ("ControlType", 3);
		controlsDialog.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	public void selectSteeringWheel ()
	{
		RCC_Settings.instance.useAccelerometerForSteering = false;
		RCC_Settings.instance.useSteeringWheelForSteering = true;
		PlayerPrefs.SetInt ("ControlsDialog", 1);
		PlayerPrefs.SetInt ("ControlType", 1);
		controlsDialog.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	public void selectAccelerometer ()
	{
		RCC_Settings.instance.useAccelerometerForSteering = true;
		RCC_Settings.instance.useSteeringWheelForSteering = false;
		PlayerPrefs.SetInt ("ControlsDialog", 1);
		PlayerPrefs.SetInt ("ControlType", 2);
		controlsDialog.gameObject.SetActive (false);
		Time.timeScale = 1;
	}
}
