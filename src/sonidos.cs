using UnityEngine;

/// <summary>
/// Plays the music clip matching MenuController.mode.
/// </summary>
public class sonidos : MonoBehaviour
{
    public AudioClip[] ModesClip;
    // Use this for initialization
    void Start ()
    {
        AudioSource audio1 = GetComponent<AudioSource>();
        // Modes outside 0 to 4 play nothing; ModesClip needs at least as many entries as the mode
        // index used.
        for (int i = 0; i < 5; i++)
        {
            if (i == MenuController.mode)
            {
                audio1.clip = ModesClip[i];
                audio1.Play();
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
