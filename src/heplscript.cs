/*
 * Holds the easy-mode and audio toggles. Start restores both toggles from PlayerPrefs, where a
 * missing key reads as 0 and leaves a toggle off. The two handlers write the toggle state back and
 * apply it to the static easymode flag and to AudioListener.volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class heplscript : MonoBehaviour {
    //aqui hay easymode y el mute
    public Toggle Mitoggle;
    public Toggle Toggleaudio;
    /// <summary>
    /// Static, so other scripts can read easy mode without a reference to this component.
    /// </summary>
    public static bool easymode;
	// Use this for initialization
	void Start () {
	    if (PlayerPrefs.GetInt("Mitoggle") == 0)
	    {
	         Mitoggle.isOn = false;
	         easymode = false;
	    }
	    if (PlayerPrefs.GetInt("Mitoggle") == 1)
	    {
	         Mitoggle.isOn = true;
	         easymode = true;
	    }
	    if (PlayerPrefs.GetInt("toggleaudio") == 1)
	    {
	        Toggleaudio.isOn = true;
	    }
	    if (PlayerPrefs.GetInt("toggleaudio") == 0) 
		{
		    Toggleaudio.isOn = false; 
	    }
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void buttonyes()
    {
        if (Mitoggle.isOn)
        {
            easymode = true;
            PlayerPrefs.SetInt("Mitoggle", 1);
            Debug.Log("hehe" + (Mitoggle.isOn));
        }
        else
        {
            if (!Mitoggle.isOn)
            {
                easymode = false;
                PlayerPrefs.SetInt("Mitoggle", 0);
            }

     

        }
    }

    /// <summary>
    /// Sets the global listener volume to full or silent and stores 1 or 0. Start restores only the
    /// toggle, not the volume.
    /// </summary>
    public void mute()
    {
        if (Toggleaudio.isOn)
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("toggleaudio", 1);
            Debug.Log("sonido encendido");
        }
        else
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("toggleaudio", 0);
            Debug.Log("sonido apagado");
        }
    }
}
