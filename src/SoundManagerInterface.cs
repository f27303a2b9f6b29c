/*
 * Forwards UI button events to the shared SoundManager and MainMenuMusicFade instances, so scene
 * buttons need no direct reference to them.
 */
using UnityEngine;

public class SoundManagerInterface : MonoBehaviour
{
    public void ButtonClickSound()
    {
        SoundManager.instance.buttonClickSound();
    }
    public void PickupSound()
    {
        SoundManager.instance.PickupSound();
    }
    public void fadeMainMenuMusic()
    {
        MainMenuMusicFade.instance.fadeMainMenuMusic();
    }
}
