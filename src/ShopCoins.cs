/*
 * Runs a coin shop of eight products that must be bought in a fixed chain. The coin balance,
 * purchase flags, mode flags and progress counters are all kept in PlayerPrefs. Start writes the
 * price labels, pulses the "scaleit" animation on the next product the player can reach, and
 * disables the buttons of products already owned. Each buy method checks the balance, the previous
 * link's flag and the mode or level gates. On success it deducts the price, records the flag,
 * disables the button and shows the purchased panel; on failure it shows the refusal panel with a
 * localized reason. The chain runs through slots 0, 1, 7, 6, 2, 3, 4, 5, so array order is not
 * purchase order.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCoins : MonoBehaviour
{
    /// <summary>
    /// Product objects by slot. Each element needs an Animation with a "scaleit" clip and a Button,
    /// and the array needs at least eight entries because slots up to 7 are used.
    /// </summary>
    public GameObject[] productos;
    /// <summary>
    /// Coin price per slot, parallel to productos. Start reads prices[i] for every label, so this
    /// array must be at least as long as pricestext.
    /// </summary>
    public int[] prices;
    public Text[] pricestext;
    /// <summary>
    /// Refusal panel, activated by every buy method whose gate fails.
    /// </summary>
    public GameObject imagenno;
    public Text textno;
    /// <summary>
    /// Receives the localized purchased message shown with gameObjectcomprado after a successful
    /// buy.
    /// </summary>
    public Text textcomprado;
    public GameObject tienda;
    public GameObject gameObjectcomprado;

	// Use this for initialization
	void Start ()
	{
	    // Builds each label from the matching price, e.g. prices[2] = 150 gives "150 $".
	    for (int i = 0; i < pricestext.Length; i++)
	    {
            pricestext[i].text = prices[i] + " $";
	    }
        //diner
        if (PlayerPrefs.GetInt("terminado") == 1 && !tutorial_script.Istutorial && PlayerPrefs.GetInt("champicomprada") == 0)
        {
            // Pulses the first product when terminado is stored as 1, no tutorial is running and
            // the product is unowned. A missing key reads as 0, so a fresh profile gets no pulse
            // until terminado is saved.
            productos[0].gameObject.GetComponent<Animation>().Play("scaleit");
        }
        // Each later hint needs enough coins, the previous link owned and this link unowned. This
        // one also repeats the level 5 and mode2 gates of buyolivas.
        if (PlayerPrefs.GetInt("dinerototal") >= prices[1] && PlayerPrefs.GetInt("champicomprada") == 1 && PlayerPrefs.GetInt("mode2") == 0 && CareerMapManager.levelid >= 5 && PlayerPrefs.GetInt("olivascomprada") == 0)
        {
            productos[1].gameObject.GetComponent<Animation>().Play("scaleit");
        }
        // Slot 7 follows slot 1 in the chain and needs mode2 set and mode3 not, so it is checked
        // before slot 6.
        if (PlayerPrefs.GetInt("dinerototal") >= prices[7] && PlayerPrefs.GetInt("olivascomprada") == 1 && PlayerPrefs.GetInt("mode2") == 1 && PlayerPrefs.GetInt("mode3") == 0 && PlayerPrefs.GetInt("piñacomprada") == 0)
        {
            productos[7].gameObject.GetComponent<Animation>().Play("scaleit");
        }
        // This hint leaves out the mode2 and niveles1 gates that buybacon tests, so it can pulse
        // while a buy attempt still gets the shop_textno refusal.
        if (PlayerPrefs.GetInt("dinerototal") >= prices[6] && PlayerPrefs.GetInt("piñacomprada") == 1 && PlayerPrefs.GetInt("mode3") == 0 && PlayerPrefs.GetInt("baconcomprada") == 0)
        {
            productos[6].gameObject.GetComponent<Animation>().Play("scaleit");
        }
        // These hints test the item's own and the previous item's flags and the price, but not the
        // mode or level gates the buy methods check.
        if (PlayerPrefs.GetInt("dinerototal") >= prices[2] && PlayerPrefs.GetInt("baconcomprada") == 1 && PlayerPrefs.GetInt("cebollacomprada") == 0)
        {
            productos[2].gameObject.GetComponent<Animation>().Play("scaleit");
        }
        if (PlayerPrefs.GetInt("dinerototal") >= prices[3] && PlayerPrefs.GetInt("cebollacomprada") == 1 && PlayerPrefs.GetInt("jamoncomprada") == 0)
        {
            productos[3].gameObject.GetComponent<Animation>().Play("scaleit");
        }
        if (PlayerPrefs.GetInt("dinerototal") >= prices[4] && PlayerPrefs.GetInt("jamoncomprada") == 1 && PlayerPrefs.GetInt("mentacomprada") == 0)
        {
            productos[4].gameObject.GetComponent<Animation>().Play("scaleit");
        }
        if (PlayerPrefs.GetInt("dinerototal") >= prices[5] && PlayerPrefs.GetInt("mentacomprada") == 1 && PlayerPrefs.GetInt("huevoscomprada") == 0)
        {
            productos[5].gameObject.GetComponent<Animation>().Play("scaleit");
        }
        //desactivacion de comprasrealizadas
        if (PlayerPrefs.GetInt("champicomprada") == 1)
        {
            // Interactable state is not saved, so every Start rebuilds it from the owned flags,
            // using the same flag-to-slot mapping as the hints (e.g. baconcomprada to slot 6).
            productos[0].gameObject.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("olivascomprada") == 1)
        {
            productos[1].gameObject.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("piñacomprada") == 1)
        {
            productos[7].gameObject.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("baconcomprada") == 1)
        {
            productos[6].gameObject.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("cebollacomprada") == 1)
        {
            productos[2].gameObject.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("jamoncomprada") == 1)
        {
            productos[3].gameObject.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("mentacomprada") == 1)
        {
            productos[4].gameObject.GetComponent<Button>().interactable = false;
        }
	    if (PlayerPrefs.GetInt("huevoscomprada") == 1)
	    {
            productos[5].gameObject.GetComponent<Button>().interactable = false;
	    }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Resumes game time at normal speed, as every successful purchase also does.
    /// </summary>
    public void timegoon()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// First link of the chain: needs terminado stored as 1, mode2 still 0, the product unowned and
    /// enough coins.
    /// </summary>
    public void buychampi()
    {
        if (PlayerPrefs.GetInt("dinerototal") >= prices[0] && CareerMapManager.levelid >= 0 && PlayerPrefs.GetInt("champicomprada") == 0 && PlayerPrefs.GetInt("mode2") == 0 && PlayerPrefs.GetInt("terminado") == 1)
        {
            // Reads and writes the balance in one expression, e.g. 300 coins and price 100 stores
            // 200 under dinerototal.
            PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") - prices[0]);
            productos[0].gameObject.GetComponent<Animation>().Stop("scaleit");
            gameObjectcomprado.SetActive(true);
            textcomprado.text = Localization.GetString(Application.systemLanguage.ToString(), "comprado_champi");
            Time.timeScale = 1;
            // The owned flag is persisted after the deduction, so the next Start disables this
            // button and no longer offers its hint.
            PlayerPrefs.SetInt("champicomprada", 1);
            productos[0].gameObject.GetComponent<Button>().interactable = false;
            // Sets a static flag on MainGameController. The first four purchase methods set it;
            // the last four do not.
            MainGameController.finishtuto = true;
        }
        else
        {
            imagenno.SetActive(true);
            // Picks the refusal reason: too few coins gives shop_textnomoney, and enough coins
            // with another gate failing gives shop_textno. If levelid is negative and coins are
            // short, neither branch runs and textno keeps its earlier text.
            if (PlayerPrefs.GetInt("dinerototal") < prices[0] && CareerMapManager.levelid >= 0)
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textnomoney");
            }
            if (PlayerPrefs.GetInt("dinerototal") >= prices[0])
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textno");
            }
        }
    }
    /// <summary>
    /// Second link: needs the first product owned, a career levelid of at least 5 and mode2 still
    /// 0.
    /// </summary>
    public void buyolivas()
    {
        if (PlayerPrefs.GetInt("dinerototal") >= prices[1] && PlayerPrefs.GetInt("champicomprada") == 1 && CareerMapManager.levelid >= 5 && PlayerPrefs.GetInt("mode2") == 0)
        {
            PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") - prices[1]);
            productos[1].gameObject.GetComponent<Animation>().Stop("scaleit");
            gameObjectcomprado.SetActive(true);
            textcomprado.text = Localization.GetString(Application.systemLanguage.ToString(), "comprado_aceitunas");
            Time.timeScale = 1;
            PlayerPrefs.SetInt("olivascomprada", 1);
            productos[1].gameObject.GetComponent<Button>().interactable = false;
            MainGameController.finishtuto = true;
        }
        else
        {
            imagenno.SetActive(true);
            if (PlayerPrefs.GetInt("dinerototal") < prices[1])
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textnomoney");
            }
            else
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textno");
            }
        }
    }
    /// <summary>
    /// Third link, in slot 7: needs slot 1 owned and mode2 unlocked but not mode3, with no level
    /// gate.
    /// </summary>
    public void buypiña()
    {
        if (PlayerPrefs.GetInt("dinerototal") >= prices[7] && PlayerPrefs.GetInt("olivascomprada") == 1 && PlayerPrefs.GetInt("mode2") == 1 && PlayerPrefs.GetInt("mode3") == 0)
        {
            PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") - prices[7]);
            productos[7].gameObject.GetComponent<Animation>().Stop("scaleit");
            gameObjectcomprado.SetActive(true);
            textcomprado.text = Localization.GetString(Application.systemLanguage.ToString(), "comprado_piña");
            Time.timeScale = 1;
            PlayerPrefs.SetInt("piñacomprada", 1);
            productos[7].gameObject.GetComponent<Button>().interactable = false;
            MainGameController.finishtuto = true;
        }
        else
        {
            imagenno.SetActive(true);
            if (PlayerPrefs.GetInt("dinerototal") < prices[7])
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textnomoney");
            }
            else
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textno");
            }
        }
    }
    /// <summary>
    /// Slot 6 adds a progress gate on the key "niveles1", formed by joining the string with the int
    /// 1, which must be at least 5.
    /// </summary>
    public void buybacon()
    {
        if (PlayerPrefs.GetInt("dinerototal") >= prices[6] && PlayerPrefs.GetInt("piñacomprada") == 1 && PlayerPrefs.GetInt("mode2") == 1 && PlayerPrefs.GetInt("mode3") == 0 && PlayerPrefs.GetInt("niveles" + 1) >= 5)
        {
            PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") - prices[6]);
            productos[6].gameObject.GetComponent<Animation>().Stop("scaleit");
            gameObjectcomprado.SetActive(true);
            textcomprado.text = Localization.GetString(Application.systemLanguage.ToString(), "comprado_bacon");
            Time.timeScale = 1;
            PlayerPrefs.SetInt("baconcomprada", 1);
            productos[6].gameObject.GetComponent<Button>().interactable = false;
            MainGameController.finishtuto = true;
        }
        else
        {
            imagenno.SetActive(true);
            if (PlayerPrefs.GetInt("dinerototal") < prices[6])
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textnomoney");
            }
            else
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textno");
            }
        }
    }
    /// <summary>
    /// Slot 2 uses the same mode window as slot 6 but raises the niveles1 threshold to 15; from
    /// here on finishtuto is not set.
    /// </summary>
    public void buyonion()
    {
        if (PlayerPrefs.GetInt("dinerototal") >= prices[2] && PlayerPrefs.GetInt("baconcomprada") == 1 && PlayerPrefs.GetInt("mode2") == 1 && PlayerPrefs.GetInt("mode3") == 0 && PlayerPrefs.GetInt("niveles" + 1) >= 15)
        {
            PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") - prices[2]);
            productos[2].gameObject.GetComponent<Animation>().Stop("scaleit");
            gameObjectcomprado.SetActive(true);
            textcomprado.text = Localization.GetString(Application.systemLanguage.ToString(), "comprado_cebolla");
            Time.timeScale = 1;
            PlayerPrefs.SetInt("cebollacomprada", 1);
            productos[2].gameObject.GetComponent<Button>().interactable = false;
        }
        else
        {
            imagenno.SetActive(true);
            if (PlayerPrefs.GetInt("dinerototal") < prices[2])
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textnomoney");
            }
            else
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textno");
            }
        }
    }
    /// <summary>
    /// Slot 3 moves to the next mode window, mode3 set and mode4 not, and reads the key niveles2,
    /// needing at least 5.
    /// </summary>
    public void buyjam()
    {
        if (PlayerPrefs.GetInt("dinerototal") >= prices[3] && PlayerPrefs.GetInt("cebollacomprada") == 1 && PlayerPrefs.GetInt("mode3") == 1 && PlayerPrefs.GetInt("mode4") == 0 && PlayerPrefs.GetInt("niveles" + 2) >= 5)
        {
            PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") - prices[3]);
            productos[3].gameObject.GetComponent<Animation>().Stop("scaleit");
            gameObjectcomprado.SetActive(true);
            textcomprado.text = Localization.GetString(Application.systemLanguage.ToString(), "comprado_jamon");
            Time.timeScale = 1;
            PlayerPrefs.SetInt("jamoncomprada", 1);
            productos[3].gameObject.GetComponent<Button>().interactable = false;
        }
        else
        {
            imagenno.SetActive(true);
            if (PlayerPrefs.GetInt("dinerototal") < prices[3])
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textnomoney");
            }
            else
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textno");
            }
        }
    }
    /// <summary>
    /// Slot 4 needs niveles2 of at least 10. For example, a stored 12 passes, while 9 gets the
    /// shop_textno refusal when coins suffice.
    /// </summary>
    public void buymenta()
    {
        if (PlayerPrefs.GetInt("dinerototal") >= prices[4] && PlayerPrefs.GetInt("jamoncomprada") == 1 && PlayerPrefs.GetInt("mode3") == 1 && PlayerPrefs.GetInt("mode4") == 0 && PlayerPrefs.GetInt("niveles" + 2) >= 10)
        {
            PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") - prices[4]);
            productos[4].gameObject.GetComponent<Animation>().Stop("scaleit");
            gameObjectcomprado.SetActive(true);
            textcomprado.text = Localization.GetString(Application.systemLanguage.ToString(), "comprado_menta");
            Time.timeScale = 1;
            PlayerPrefs.SetInt("mentacomprada", 1);
            productos[4].gameObject.GetComponent<Button>().interactable = false;
        }
        else
        {
            imagenno.SetActive(true);
            if (PlayerPrefs.GetInt("dinerototal") < prices[4])
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textnomoney");
            }
            else
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textno");
            }
        }
    }
    /// <summary>
    /// Last link, slot 5, needs niveles2 of at least 15; its flag huevoscomprada is read here only
    /// by the Start disabling step.
    /// </summary>
    public void buyeggs()
    {
        if (PlayerPrefs.GetInt("dinerototal") >= prices[5] && PlayerPrefs.GetInt("mentacomprada") == 1 && PlayerPrefs.GetInt("mode3") == 1 && PlayerPrefs.GetInt("mode4") == 0 && PlayerPrefs.GetInt("niveles" + 2) >= 15)
        {
            PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") - prices[5]);
            productos[5].gameObject.GetComponent<Animation>().Stop("scaleit");
            gameObjectcomprado.SetActive(true);
            textcomprado.text = Localization.GetString(Application.systemLanguage.ToString(), "comprado_huevos");
            Time.timeScale = 1;
            PlayerPrefs.SetInt("huevoscomprada", 1);
            productos[5].gameObject.GetComponent<Button>().interactable = false;
        }
        else
        {
            imagenno.SetActive(true);
            if (PlayerPrefs.GetInt("dinerototal") < prices[5])
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textnomoney");
            }
            else
            {
                textno.text = Localization.GetString(Application.systemLanguage.ToString(), "shop_textno");
            }
        }
    }
}
