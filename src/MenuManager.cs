/*
 * Switches the main menu between its canvases. Each go method turns one canvas on and the others
 * off, and calls ResetScript on the vehicle and level selection instances so those screens reopen
 * on their first page. Start either shows the main menu or, when the "NextLevel" flag is 1, goes
 * straight to level selection. The exit panel swaps places with mainPanel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public Canvas mainMenu;
    public Canvas vehicleSelection;
    public Canvas keyGenerationCanvas;
    public Canvas levelSelection;
    public Canvas settings;
    public GameObject mainPanel;
    public GameObject exitPanel;

    public GameObject mainVehicle;
    public GameObject selectionVehicle;

    public AnimationManager animationManager;

    private void Start()
    {
        // Unity ignores targetFrameRate while vSyncCount is above 0, so vSync is turned off for
        // the 60 fps cap to apply.
        Application.targetFrameRate = 60;
        QualitySettings.vSyncCount = 0; 

        if (PlayerPrefs.GetInt("NextLevel") == 1)
        {
            // The flag is cleared at once so it applies to a single menu load, and the next visit
            // opens on the main menu.
            PlayerPrefs.SetInt("NextLevel", 0);
            animationManager.playLevelSelectAnim();
            goLevelSelect();
        }
        else
        {
            vehicleSelection.gameObject.SetActive(false);
            keyGenerationCanvas.gameObject.SetActive(false);
            levelSelection.gameObject.SetActive(false);
            settings.gameObject.SetActive(false);
            mainMenu.gameObject.SetActive(true);
        }
    }
    public void goMainMenu()
    {
        // Both selection instances must be assigned before any go method runs; LevelSelection sets
        // its instance in Awake.
        VehicleSelection.instance.ResetScript();
        LevelSelection.instance.ResetScript();
        mainVehicle.gameObject.SetActive(true);
        keyGenerationCanvas.gameObject.SetActive(false);
        vehicleSelection.gameObject.SetActive(false);
        levelSelection.gameObject.SetActive(false);
        settings.gameObject.SetActive(false);
        mainMenu.gameObject.SetActive(true);
    }
    public void goVehicleSelect()
    {
        LevelSelection.instance.ResetScript();
        selectionVehicle.gameObject.SetActive(true);
        keyGenerationCanvas.gameObject.SetActive(false);
        mainMenu.gameObject.SetActive(false);
        levelSelection.gameObject.SetActive(false);
        settings.gameObject.SetActive(false);
        vehicleSelection.gameObject.SetActive(true);

    }

    public void goKeyGenerator()
    {
        // Only this screen turns both vehicle objects off; goMainMenu and goVehicleSelect each
        // turn one of them back on.
        mainVehicle.gameObject.SetActive(false);
        selectionVehicle.gameObject.SetActive(false);
        keyGenerationCanvas.gameObject.SetActive(true);
        mainMenu.gameObject.SetActive(false);
        levelSelection.gameObject.SetActive(false);
        settings.gameObject.SetActive(false);
        vehicleSelection.gameObject.SetActive(false);
    }

    public void goLevelSelect()
    {
        VehicleSelection.instance.ResetScript();
        keyGenerationCanvas.gameObject.SetActive(false);
        mainMenu.gameObject.SetActive(false);
        vehicleSelection.gameObject.SetActive(false);
        settings.gameObject.SetActive(false);
        levelSelection.gameObject.SetActive(true);
    }

    public void goSettings()
    {
        VehicleSelection.instance.ResetScript();
        LevelSelection.instance.ResetScript();
        keyGenerationCanvas.gameObject.SetActive(false);
        mainMenu.gameObject.SetActive(false);
        vehicleSelection.gameObject.SetActive(false);
        levelSelection.gameObject.SetActive(false);
        settings.gameObject.SetActive(true);
    }

    public void activateExitPanel()
    {
        mainPanel.gameObject.SetActive(false);
        exitPanel.gameObject.SetActive(true);
    }

    public void deactivateExitPanel()
    {
        exitPanel.gameObject.SetActive(false);
        mainPanel.gameObject.SetActive(true);
    }
}
