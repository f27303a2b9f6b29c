using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuLoader : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       // Loads by name, so a scene called "MainMenu" must be in the build settings.
       SceneManager.LoadScene("MainMenu");
    }

}
