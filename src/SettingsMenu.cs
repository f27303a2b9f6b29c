/*
 * Drives a settings screen. On load, Awake reads each stored option from PlayerPrefs and sets the
 * matching label, button colour and in-memory flag or counter. Each public button handler then
 * flips or advances that option, writes it back and refreshes the UI. On/off options are stored as
 * 1 or 0 and mirrored in bool fields, so handlers know the current state without rereading prefs.
 * Control type and grass level are stored as numbers and stepped with counter fields, so Awake
 * must run before any handler. Awake also resets time scale and audio and fills the privacy
 * panel's consent text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsMenu : MonoBehaviour
{
    public Text SoundButtonText;
    int soundcheck;
    public Text ControlsButtonText;
    /// <summary>
    /// Cycle position for control types: 1 is steering wheel, 2 is accelerometer, and 0 follows
    /// arrows. Controls increments it before use, so from 0 the next press gives 1.
    /// </summary>
    int counter;
    int controlsPref;
    bool fog;
    public Button fogButton;
    public Text fogButtonText;
    public Button sideobjectsButton;
    public Text sideobjectsButtonText;
    bool sideobjects;
    public Button fpsButton;
    public Text fpsButtonText;
    bool lockFps;
    public Button vsyncButton;
    public Text vsyncButtonText;
    bool vsync;
    public Text gearButtonText;
    bool gearMode;
    public Button terrainButton;
    public Text terrainButtonText;
    bool terrain;
    bool colorFX;
    public Button colorFXButton;
    public Text colorFXText;
    bool asphalt;
    public Button asphaltButton;
    public Text asphaltText;
    public Button grassButton;
    public Text grassText;
    /// <summary>
    /// Grass step matching the stored Grass value: 2 is OFF, 3 LOW, 0 MED and 1 HIGH. MultiGrass
    /// increments it, giving the order MED, HIGH, OFF, LOW.
    /// </summary>
    int grassCounter;
    int grassPref;
    public GameObject privacyPanel;
    public Text firstText;
    /// <summary>
    /// Read as a plain string and only placed into the consent text; it is never parsed.
    /// </summary>
    string dateAndTime;

    void Awake()
    {


        // Restores normal time flow and unmuted, unpaused audio on every load, so any earlier
        // pause or mute does not persist into this menu.
        Time.timeScale = 1;

        AudioListener.volume = 1;
        AudioListener.pause = false;
        soundcheck = PlayerPrefs.GetInt("SoundCheck");
        dateAndTime = PlayerPrefs.GetString("DateAndTime");
        firstText.text = "ON " + dateAndTime + " YOU AGREED TO THIS DIALOG";

        // SoundCheck 1 means muted. Any other value, including the 0 of a missing key, leaves
        // volume at 1 and the button text as set in the scene.
        if (soundcheck == 1)
        {
            AudioListener.volume = 0;
            SoundManager.instance.stopAmbientSound();
            SoundButtonText.text = "OFF";
        }
        // Fog, side objects, color FX and vegetation all store 1 when the effect is turned off.
        // Their labels read OFF for 1, and ON for 0 or a missing key.
        if (PlayerPrefs.GetInt("FogOnOFF") == 1)
        {
            fog = true;
            fogButtonText.text = "OFF";
            fogButton.image.color = Color.green;
        }
        else
        {
            fog = false;
            fogButtonText.text = "ON";
            fogButton.image.color = Color.red;
        }
        if (PlayerPrefs.GetInt("SideObjects") == 1)
        {
            sideobjectsButtonText.text = "OFF";
            sideobjectsButton.image.color = Color.green;
            sideobjects = true;
        }
        else
        {
            sideobjectsButtonText.text = "ON";
            sideobjectsButton.image.color = Color.white;
            sideobjects = false;
        }
        // FpsLock 1 shows 60 and anything else shows 30, so a missing key reads as 30; likewise a
        // missing Vsync key reads as OFF.
        if (PlayerPrefs.GetInt("FpsLock") == 1)
        {
            lockFps = true;
            fpsButtonText.text = "60";
            fpsButton.image.color = Color.white;
        }
        else
        {
            lockFps = false;
            fpsButtonText.text = "30";
            fpsButton.image.color = Color.green;
        }
        if (PlayerPrefs.GetInt("Vsync") == 1)
        {
            vsync = true;
            vsyncButtonText.text = "ON";
            vsyncButton.image.color = Color.white;
        }
        else
        {
            vsync = false;
            vsyncButtonText.text = "OFF";
            vsyncButton.image.color = Color.green;
        }
        if (PlayerPrefs.GetInt("GearMode") == 1)
        {
            gearMode = true;
            gearButtonText.text = "SEMI - AUTOMATIC";
        }
        else
        {
            gearMode = false;
            gearButtonText.text = "AUTOMATIC";
        }
        if (PlayerPrefs.GetInt("VegetationOnOFF") == 1)
        {
            terrain = true;
            terrainButtonText.text = "OFF";
            terrainButton.image.color = Color.green;
        }
        else
        {
            terrain = false;
            terrainButtonText.text = "ON";
            terrainButton.image.color = Color.white;
        }
        controlsPref = PlayerPrefs.GetInt("ControlType");
        // A ControlType of 0 or any other unlisted value matches no branch. That leaves counter at
        // 0 and the label as set in the scene, and the first Controls press then selects steering
        // wheel.
        if (controlsPref == 1)
        {
            ControlsButtonText.text = "STEERING WHEEL";
            counter = 1;

        }
        else if (controlsPref == 2)
        {
            ControlsButtonText.text = "ACCELEROMETER";
            counter = 2;
        }
        else if (controlsPref == 3)
        {
            ControlsButtonText.text = "L/R ARROWS";
            counter = 0;

        }
        if (PlayerPrefs.GetInt("ColorFX") == 1)
        {
            colorFXText.text = "OFF";
            colorFXButton.image.color = Color.green;
            colorFX = true;
        }
        else
        {
            colorFXText.text = "ON";
            colorFXButton.image.color = Color.red;
            colorFX = false;
        }
        // Both Asphalt states colour the button green; only the label differs.
        if (PlayerPrefs.GetInt("Asphalt") == 1)
        {
            asphaltText.text = "NO BUG";
            asphaltButton.image.color = Color.green;
            asphalt = true;
        }
        else
        {
            asphaltText.text = "STANDARD";
            asphaltButton.image.color = Color.green;
            asphalt = false;
        }
        grassPref = PlayerPrefs.GetInt("Grass");
        // A Grass value outside 0 to 3 leaves grassCounter at 0 and the label unchanged. A missing
        // key reads as 0, which is MED.
        if (grassPref == 2)
        {
            grassText.text = "OFF";
            grassButton.image.color = Color.green;
            grassCounter = 2;

        }
        else if (grassPref == 3)
        {
            grassText.text = "LOW";
            grassButton.image.color = Color.white;
            grassCounter = 3;
        }
        else if (grassPref == 0)
        {
            grassText.text = "MED";
            grassButton.image.color = Color.white;
            grassCounter = 0;

        }
        else if (grassPref == 1)
        {
            grassText.text = "HIGH";
            grassButton.image.color = Color.red;
            grassCounter = 1;

        }
    }

    public void Sound()
    {
        // Takes the live listener volume, not the SoundCheck pref, as the current state, with
        // above 0.5 counting as on. Both branches stop the ambient source, so turning sound back
        // on does not restart it here. Unmuting stores 2 rather than 0, and Awake only checks for
        // 1.
        if (AudioListener.volume > 0.5f)
        {
            SoundButtonText.text = "OFF";
            SoundManager.instance.audioSource1.Stop();
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("SoundCheck", 1);

        }
        else
        {
            SoundButtonText.text = "ON";
            AudioListener.volume = 1;
            SoundManager.instance.audioSource1.Stop();
            PlayerPrefs.SetInt("SoundCheck", 2);
        }

    }

    public void Controls()
    {


        // Example: with counter at 2 (accelerometer), a press makes it 3, stores ControlType 3 and
        // resets counter to 0, so the next press gives 1 again. The stored value is only ever 1, 2
        // or 3 here.
        counter++;
        if (counter == 1)
        {
            PlayerPrefs.SetInt("ControlType", 1);
            ControlsButtonText.text = "STEERING WHEEL";

        }
        else if (counter == 2)
        {
            PlayerPrefs.SetInt("ControlType", 2);
            ControlsButtonText.text = "ACCELEROMETER";
        }
        else if (counter == 3)
        {
            PlayerPrefs.SetInt("ControlType", 3);
            ControlsButtonText.text = "L/R ARROWS";
            counter = 0;

        }
    }

    /// <summary>
    /// Each toggle from here on checks its bool, writes the opposite pref value, updates label and
    /// colour, then flips the bool so the next press reverses it.
    /// </summary>
    public void SideObjects()
    {
        if (sideobjects == true)
        {
            PlayerPrefs.SetInt("SideObjects", 0);
            sideobjectsButtonText.text = "ON";
            sideobjectsButton.image.color = Color.white;
            sideobjects = false;
        }
        else
        {
            PlayerPrefs.SetInt("SideObjects", 1);
            sideobjectsButtonText.text = "OFF";
            sideobjectsButton.image.color = Color.green;
            sideobjects = true;

        }
    }

    /// <summary>
    /// Only stores and displays the choice; nothing in this class changes the frame rate or vsync
    /// itself.
    /// </summary>
    public void Fps()
    {
        if (lockFps == false)
        {
            PlayerPrefs.SetInt("FpsLock", 1);
            fpsButtonText.text = "60";
            fpsButton.image.color = Color.white;
            lockFps = true;
        }
        else
        {
            PlayerPrefs.SetInt("FpsLock", 0);
            fpsButtonText.text = "30";
            fpsButton.image.color = Color.green;
            lockFps = false;

        }
    }

    public void Vsync()
    {
        if (vsync == false)
        {
            PlayerPrefs.SetInt("Vsync", 1);
            vsyncButtonText.text = "ON";
            vsyncButton.image.color = Color.white;
            vsync = true;
        }
        else
        {
            PlayerPrefs.SetInt("Vsync", 0);
            vsyncButtonText.text = "OFF";
            vsyncButton.image.color = Color.green;
            vsync = false;

        }
    }
    public void Fog()
    {
        if (fog == false)
        {
            PlayerPrefs.SetInt("FogOnOFF", 1);
            fogButtonText.text = "OFF";
            fogButton.image.color = Color.green;
            fog = true;
        }
        else
        {
            PlayerPrefs.SetInt("FogOnOFF", 0);
            fogButtonText.text = "ON";
            fogButton.image.color = Color.red;
            fog = false;

        }
    }

    public void Vegetation()
    {
        if (terrain == false)
        {
            PlayerPrefs.SetInt("VegetationOnOFF", 1);
            terrainButtonText.text = "OFF";
            terrainButton.image.color = Color.green;
            terrain = true;
        }
        else
        {
            PlayerPrefs.SetInt("VegetationOnOFF", 0);
            terrainButtonText.text = "ON";
            terrainButton.image.color = Color.white;
            terrain = false;
        }
    }

    /// <summary>
    /// GearMode 1 means semi-automatic; this button's colour is never changed.
    /// </summary>
    public void GearMode()
    {
        if (gearMode == false)
        {
            PlayerPrefs.SetInt("GearMode", 1);
            gearButtonText.text = "SEMI - AUTOMATIC";
            gearMode = true;
        }
        else
        {
            PlayerPrefs.SetInt("GearMode", 0);
            gearButtonText.text = "AUTOMATIC";
            gearMode = false;
        }
    }

    public void ColorFX()
    {
        if (colorFX == true)
        {
            PlayerPrefs.SetInt("ColorFX", 0);
            colorFXText.text = "ON";
            colorFXButton.image.color = Color.red;
            colorFX = false;
        }
        else
        {
            PlayerPrefs.SetInt("ColorFX", 1);
            colorFXText.text = "OFF";
            colorFXButton.image.color = Color.green;
            colorFX = true;
        }
    }

    public void Asphalt()
    {
        if (asphalt == true)
        {
            PlayerPrefs.SetInt("Asphalt", 0);
            asphaltText.text = "STANDARD";
            asphaltButton.image.color = Color.green;
            asphalt = false;
        }
        else
        {
            PlayerPrefs.SetInt("Asphalt", 1);
            asphaltText.text = "NO BUG";
            asphaltButton.image.color = Color.green;
            asphalt = true;
        }
    }

    /// <summary>
    /// Example: from 0 (MED) a press gives 1 and stores Grass 1 as HIGH. From 3 (LOW) it becomes 4,
    /// which stores 0 as MED and wraps the counter back to 0.
    /// </summary>
    public void MultiGrass()
    {

        grassCounter++;
        if (grassCounter == 3)
        {
            PlayerPrefs.SetInt("Grass", 3);
            grassText.text = "LOW";
            grassButton.image.color = Color.white;

        }
        else if (grassCounter == 4)
        {
            PlayerPrefs.SetInt("Grass", 0);
            grassText.text = "MED";
            grassButton.image.color = Color.white;
            grassCounter = 0;

        }
        else if (grassCounter == 1)
        {
            PlayerPrefs.SetInt("Grass", 1);
            grassText.text = "HIGH";
            grassButton.image.color = Color.red;

        }
        else if (grassCounter == 2)
        {
            PlayerPrefs.SetInt("Grass", 2);
            grassText.text = "OFF";
            grassButton.image.color = Color.green;
        }
    }

    /// <summary>
    /// Shows the consent panel whose header text Awake fills from the stored date string.
    /// </summary>
    public void openPrivacy()
    {
        privacyPanel.gameObject.SetActive(true);
    }
    public void closePrivacy()
    {
        privacyPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens the policy and terms pages externally through Application.OpenURL; neither changes any
    /// stored setting.
    /// </summary>
    public void openPrivacyPolicy()
    {
        Application.OpenURL("https://examplestudio.example/legal/privacypolicy.html");
    }
    public void openTOS()
    {
        Application.OpenURL("https://examplestudio.example/legal/tos.html");
    }
}
