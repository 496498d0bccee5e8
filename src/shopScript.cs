/*
 * Unlocks game modes for stars. modocliclado records which of four slots was chosen, modeclick
 * shows the offer text and hides the yes and no objects when estrellasjuego is below the cost, and
 * yesclick spends the stars and persists the unlock for the recorded slot. Slots do not follow
 * mode numbers: slots 0, 1 and 2 unlock mode3, mode4 and mode5, while slot 3 unlocks mode2.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopScript : MonoBehaviour
{

    /// <summary>
    /// Star costs per mode, subtracted from estrellasjuego by yesclick.
    /// </summary>
    public int mode2;
    public int mode3;
    public int mode4;
    public int mode5;
    public Text textocompra;
    public GameObject yes;
    public GameObject no;
    public GameObject[] mode;
    public GameObject[] buttons;
    public Sprite[] imagesdesblock;
    /// <summary>
    /// Slot last chosen, 0 to 3; until modocliclado runs it holds the inspector value.
    /// </summary>
    public int modoclick;
    public GameObject[] bocadillos;

    public GameObject restaurante2;
    public GameObject restaurantes;



    // Use this for initialization
    void Start()
    {

        // Moves restaurante2 under restaurantes, so the GetComponentInParent lookup in yesclick
        // also searches restaurantes and its ancestors for the Animation.
        restaurante2.transform.parent = restaurantes.transform;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void modocliclado(int i)
    {
        // Values outside 0 to 3 leave modoclick unchanged, so a later yesclick acts on the
        // previously chosen slot.
        if (i == 0)
        {
            modoclick = 0;
        }
        if (i == 1)
        {
            modoclick = 1;
        }
        if (i == 2)
        {
            modoclick = 2;
        }
        if (i == 3)
        {
            modoclick = 3;
        }
    }
    /// <summary>
    /// Checks no balance here; the star test lives in modeclick, which hides the yes object when
    /// stars are short.
    /// </summary>
    public void yesclick()
    {
        // compras

        if (modoclick == 0)
        {

            bocadillos[0].SetActive(true);
            mode[0].gameObject.GetComponent<Button>().enabled = true;
            buttons[0].gameObject.SetActive(false);
            PlayerPrefs.SetInt("estrellasjuego", PlayerPrefs.GetInt("estrellasjuego") - mode3);
            mode[0].gameObject.GetComponent<Image>().sprite = imagesdesblock[0];
            PlayerPrefs.SetInt("mode3", 1);
        }
        if (modoclick == 1)
        {
            bocadillos[1].SetActive(true);
            mode[1].gameObject.GetComponent<Button>().enabled = true;
            buttons[1].gameObject.SetActive(false);
            PlayerPrefs.SetInt("estrellasjuego", PlayerPrefs.GetInt("estrellasjuego") - mode4);
            mode[1].gameObject.GetComponent<Image>().sprite = imagesdesblock[1];
            PlayerPrefs.SetInt("mode4", 1);
        }
        if (modoclick == 2)
        {
            bocadillos[2].SetActive(true);
            mode[2].gameObject.GetComponent<Button>().enabled = true;
            buttons[2].gameObject.SetActive(false);
            PlayerPrefs.SetInt("estrellasjuego", PlayerPrefs.GetInt("estrellasjuego") - mode5);
            mode[2].gameObject.GetComponent<Image>().sprite = imagesdesblock[2];

            PlayerPrefs.SetInt("mode5", 1);
            bocadillos[2].SetActive(true);
        }
        //boca
        if (modoclick == 3)
        {
            bocadillos[3].SetActive(true);

            // Stops the pulse on the nearest Animation found from restaurante2 upward, which the
            // parenting done in Start makes reachable.
            restaurante2.GetComponentInParent<Animation>().Stop("scaleit");
            mode[3].gameObject.GetComponent<Button>().enabled = true;
            buttons[3].gameObject.SetActive(false);
            PlayerPrefs.SetInt("estrellasjuego", PlayerPrefs.GetInt("estrellasjuego") - mode2);
            mode[3].gameObject.GetComponent<Image>().sprite = imagesdesblock[3];
            PlayerPrefs.SetInt("mode2", 1);
        }
    }
    /// <summary>
    /// Asks whether to spend cost stars on an unlock.
    /// </summary>
    public void modeclick(int cost)
    {
        // Example: with a cost of 20 and 15 stars stored, mainmenu_buymode3 is shown and both
        // buttons are hidden; with 20 stars the offer text shows and both buttons appear.
        if (PlayerPrefs.GetInt("estrellasjuego") < cost)
        {
            textocompra.text = Localization.GetString(Application.systemLanguage.ToString(), "mainmenu_buymode3");
            yes.gameObject.SetActive(false);
            no.gameObject.SetActive(false);
        }
        else
        {
            textocompra.text = Localization.GetString(Application.systemLanguage.ToString(), "mainmenu_buymode1");
            yes.gameObject.SetActive(true);
            no.gameObject.SetActive(true);
        }
    }
}
