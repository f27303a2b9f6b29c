/*
 * Fades a full-screen image from opaque to clear on scene start and can fade it back in. Outside
 * build index 1 it also triggers MainMenuMusicFade's music fade when that instance exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FadeInOutManager : MonoBehaviour 
{
	public Image fadeImage;
	int sceneIndex;
	public float fadeTime;

	void Awake ()
	{
		sceneIndex = SceneManager.GetActiveScene ().buildIndex;

		if (sceneIndex != 1 && MainMenuMusicFade.instance != null) 
		{
			MainMenuMusicFade.instance.fadeMainMenuMusic ();
			FadeOut ();
			sceneIndex = 1;
		}
		FadeOut ();
	}

	public void FadeIn () 
	{
		fadeImage.gameObject.SetActive (true);
		fadeImage.canvasRenderer.SetAlpha (0.0f);
		fadeImage.CrossFadeAlpha (1.0f, fadeTime, true);
	}

	public void FadeOut () 
	{
		AudioListener.pause = false;
		fadeImage.gameObject.SetActive (true);
		fadeImage.canvasRenderer.SetAlpha (1.0f);
		// The fade ignores time scale. timeScale is set to 1 afterwards because
		// DeactivateFadeImage waits in scaled time.
		fadeImage.CrossFadeAlpha (0.0f, fadeTime, true);
		Time.timeScale = 1;

		StartCoroutine (DeactivateFadeImage ());
	}

	public void StartGameByButton ()
	{
		FadeOut ();
	}

	IEnumerator DeactivateFadeImage ()
	{
		yield return new WaitForSeconds (fadeTime);
		fadeImage.gameObject.SetActive (false);
	}
}
