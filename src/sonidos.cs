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
        AudioSource audioSource = GetComponent<AudioSource>();
        // Modes outside 0 to 4 play nothing; ModesClip needs at least as many entries as the mode
        // index used.
        for (int i = 0; i < 5; i++)
        {
            if (i == MenuController.mode)
            {
                audioSource.clip = ModesClip[i];
                audioSource.Play();
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
