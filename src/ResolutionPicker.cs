/*
 * Labels the resolution button on load with either the live screen size or a saved size, chosen by
 * the Resolution key, then remaps three specific sizes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResolutionPicker : MonoBehaviour
{
    public Button resolutionButton;
    public Text resolutionButtonText;
    int width;
    int height;
    int counter;

    void Awake()
    {
        if (PlayerPrefs.GetInt("Resolution") == 0)
        {
            width = Screen.width;
            height = Screen.height;
        }
        else
        {
            width = PlayerPrefs.GetInt("ResolutionWidth");
            height = PlayerPrefs.GetInt("ResolutionHeight");

        }
        resolutionButtonText.text = width + " x " + height;

        // At 2560 x 1440 only the saved size changes, to 1920 x 1080; the two smaller sizes only
        // relabel the button.
        if (width == 2560 && height == 1440)
        {
            PlayerPrefs.SetInt("ResolutionWidth", 1920);
            PlayerPrefs.SetInt("ResolutionHeight", 1080);
        }
        else if (width == 1920 && height == 1080)
        {
            resolutionButtonText.text = "2560 x 1440";
        }
        else if (width == 1280 && height == 720)
        {
            resolutionButtonText.text = "2560 x 1440";
        }

    }
}
