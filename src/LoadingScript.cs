using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the next scene.
/// </summary>
public class LoadingScript : MonoBehaviour
{
    public void startload(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
