/*
 * Plays the menu music on an object kept across scene loads and exposes it through a static
 * instance. fadeMainMenuMusic lowers the volume from its starting level to zero over FadeDuration
 * seconds, then stops the clip and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuMusicFade : MonoBehaviour
{

    public static MainMenuMusicFade instance;

    public AudioSource mainMenuMusicAudioSource;

    public float FadeDuration;

    private float volume;

    private void Awake()
    {
        if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        volume = mainMenuMusicAudioSource.volume;
        mainMenuMusicAudioSource.Play();
    }

    public void fadeMainMenuMusic()
    {
        StartCoroutine(StopWithFade());
    }

    public IEnumerator StopWithFade()
    {
        if (FadeDuration > 0)
        {
            var lerpValue = 0f;
            while (lerpValue < 1)
            {
                // With FadeDuration 2 at 60 frames per second, each frame adds about 0.008, so the
                // fade takes about 120 frames. Mathf.Lerp clamps t at 1, so the last step sets the
                // volume to exactly 0.
                lerpValue += Time.deltaTime / FadeDuration;
                mainMenuMusicAudioSource.volume = Mathf.Lerp(volume, 0, lerpValue);
                yield return null;
            }
        }
        mainMenuMusicAudioSource.Stop();

         Destroy(gameObject);
    }
}
