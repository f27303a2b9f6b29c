/*
 * Applies the saved sound and graphics preferences once, when the scene wakes. It sets audio
 * volume and ambient sound, the frame-rate cap and vsync, tree distance and grass density, fog, a
 * spawned set of side objects, and the color effect with matching ambient lighting. Each setting
 * reads its own PlayerPrefs key. For the sound, vegetation, fog, side-object and color keys, a
 * stored 1 turns the feature off.
 */
using UnityEngine;

public class OptimizationManager : MonoBehaviour {

    public GameObject myPrefab;
    public AmplifyColorEffect amplifyColor;
    public Terrain terrain;
    public GameObject gearSlider;

    private int soundcheck;
    private int grass;

    private void Awake()
    {
        // The prefab is always spawned; the SideObjects setting below only toggles it.
        GameObject sideObjects = (GameObject)Instantiate(myPrefab);

        AudioListener.volume = 1;

        // Unset keys read as 0, so a fresh install gets sound on, 30 fps, no vsync, trees to 230,
        // grass at 0.7 density, fog, side objects and the color effect.
        soundcheck = PlayerPrefs.GetInt("SoundCheck");

        if (soundcheck == 1)
        {
            AudioListener.volume = 0;

            if (SoundManager.instance != null)
            {
                SoundManager.instance.stopAmbientSound();
            }

        }
        else
        {
            AudioListener.pause = false;

            if (SoundManager.instance != null)
            {
                SoundManager.instance.playAmbientSound();
            }

        }

        //refresh rate
        if (PlayerPrefs.GetInt("FpsLock") == 1)
        {
            Application.targetFrameRate = 60;

        }
        else
        {
            Application.targetFrameRate = 30;

        }

        //vsync
        if (PlayerPrefs.GetInt("Vsync") == 1)
        {
            // A count of 2 waits for every second vertical blank, for example 30 fps on a 60 Hz
            // display, and while it is nonzero Unity ignores targetFrameRate.
            QualitySettings.vSyncCount = 2;
        }
        else
        {
            QualitySettings.vSyncCount = 0;
        }


        //vegetation
        if (PlayerPrefs.GetInt("VegetationOnOFF") == 1)
        {
            terrain.treeDistance = 0;
        }
        else
        {
            terrain.treeDistance = 230;
        }

        //grass
        grass = PlayerPrefs.GetInt("Grass");

        // Grass levels are not in size order: 2 is none, 3 low, 0 medium and 1 full; any other
        // value leaves the terrain's own detail settings.
        if (grass == 2)
        {
            terrain.detailObjectDensity = 0;
        }
        else if (grass == 3)
        {
            terrain.detailObjectDensity = 0.3f;
            terrain.detailObjectDistance = 40;
        }
        else if (grass == 0)
        {
            terrain.detailObjectDensity = 0.7f;
            terrain.detailObjectDistance = 50;
        }
        else if (grass == 1)
        {
            terrain.detailObjectDensity = 1f;
            terrain.detailObjectDistance = 100;
        }

        //ground fog
        if (PlayerPrefs.GetInt("FogOnOFF") == 1)
        {
            RenderSettings.fog = false;
        }
        else
        {
            RenderSettings.fog = true;
        }

        //side objects
        if (PlayerPrefs.GetInt("SideObjects") == 1)
        {
            sideObjects.gameObject.SetActive(false);
        }
        else
        {
            sideObjects.gameObject.SetActive(true);
        }

        //ColorFX
        if (PlayerPrefs.GetInt("ColorFX") == 1)
        {
            amplifyColor.enabled = false;

            // With the color effect off, all ambient colors are forced to full white;
            // ambientIntensity is changed only in the other branch.
            RenderSettings.ambientLight = new Color32(255, 255, 255, 255);
            RenderSettings.ambientSkyColor = new Color32(255, 255, 255, 255);
            RenderSettings.ambientGroundColor = new Color32(255, 255, 255, 255);
            RenderSettings.ambientEquatorColor = new Color32(255, 255, 255, 255);
        }
        else
        {
            amplifyColor.enabled = true;

            RenderSettings.ambientIntensity = 1.05f;
        }
    }

}
