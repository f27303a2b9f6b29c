/*
 * Shows the info dialog on each load until closeInfoDialog stores InfoDialog = 1; Awake sets its
 * active state both ways, so the scene's default does not matter.
 */
using UnityEngine;

public class InfoDialogManager : MonoBehaviour
{

    public GameObject infoDialog;

    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetInt("InfoDialog") == 1)
        {
            infoDialog.gameObject.SetActive(false);
        }
        else
        {
            infoDialog.gameObject.SetActive(true);
        }
    }

    public void closeInfoDialog()
    {
        PlayerPrefs.SetInt("InfoDialog", 1);
        infoDialog.gameObject.SetActive(false);
    }

}
