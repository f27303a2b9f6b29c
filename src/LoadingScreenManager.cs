using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by its build index.
/// </summary>
public class LoadingScreenManager : MonoBehaviour
{
    public static void LoadScene(int levelNum)
    {
        SceneManager.LoadScene(levelNum);
    }
}
