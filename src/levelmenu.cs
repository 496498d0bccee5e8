/*
 * Shows a speech bubble in the level menu once estrellasjuegolevels reaches 30 while mode2 is
 * still locked; a count of 29 keeps it hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelmenu : MonoBehaviour
{
    public GameObject bacadillo;
    public Text textboca;

    public int estrellasmodo1;
    public int estrellasmodo2;
    public int estrellasmodo3;
    public int estrellasmodo4;
    public int estrellasmodo5;

    // Use this for initialization
    void Start () {
	    if (PlayerPrefs.GetInt("estrellasjuegolevels") >= 30 && PlayerPrefs.GetInt("mode2") == 0)
	    {
	        bacadillo.SetActive(true);
	        textboca.text = Localization.GetString(Application.systemLanguage.ToString(), "Level_boca");
	    }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
