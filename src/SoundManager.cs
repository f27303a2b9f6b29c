using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Glavna klasa za zvukove, koristi se usko sa sound panel interface klasom
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Single shared instance that survives scene loads; the other menu scripts reach audio through
    /// it.
    /// </summary>
    public static SoundManager instance;
    public AudioSource audioSource1;
    public AudioClip buttonSound;
    public AudioClip pickupSound;
    public float FadeDuration;

    void Awake()
    {
        // A duplicate from a reloaded scene destroys itself, so only the first manager stays.
        if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        // This also runs on a duplicate that is already scheduled for destruction.
        DontDestroyOnLoad(gameObject);
    }
	/// <summary>
	/// pozadinski zvuk u cijeloj igri
	/// </summary>
	public void playAmbientSound()
    {
        audioSource1.Play();
        StartCoroutine(FadeIn());
    }
    public void stopAmbientSound()
    {
        audioSource1.Stop();
    }

    public void buttonClickSound()
    {
        audioSource1.PlayOneShot(buttonSound);
    }
    public void PickupSound()
    {
        audioSource1.PlayOneShot(pickupSound);
    }
	/// <summary>
	/// fade efekt zvuka, koristi se ako je FadeDuration>0
	/// </summary>
	IEnumerator FadeIn()
    {
        if (FadeDuration > 0)
        {
            float lerpValue = 0;
            // Stops early if playback stops, then the volume is still set to 0.5.
            while ((lerpValue < 1.0f) && audioSource1.isPlaying)
            {
                lerpValue = Mathf.InverseLerp(0, FadeDuration, audioSource1.time);
                audioSource1.volume = Mathf.Lerp(0.0f, 0.5f, lerpValue);
                yield return null;
            }
            audioSource1.volume = 0.5f;
        }
        else
        {
            // With no fade the volume stays at whatever the source already has.
            yield break;
        }
    }

}
