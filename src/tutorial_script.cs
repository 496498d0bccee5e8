using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Static flags let the tutorial state survive the scene load.
/// </summary>
public class tutorial_script : MonoBehaviour
{

	public LoadingScript loading;
    public static bool Istutorial;
  
    public static bool Terminado;
		// Use this for initialization
	void Start ()
	{
        

    }

    // Update is called once per frame
    void Update () {
	
	}

    public void botontuto()
    {
        // Set before loading, so the game scene sees the tutorial flag when it starts.
        Istutorial = true;
    
		loading.startload("Game-c#");
    }
}
