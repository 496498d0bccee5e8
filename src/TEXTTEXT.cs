/*
 * Shows the end-of-round window. Start adds the round's earnings to dinerototal once, then a
 * repeating invoke raises moneytemp by one per call, so Update shows a rising total next to
 * customers served against required, e.g. "7/10".
 */
using UnityEngine;
using UnityEngine.UI;

public class TEXTTEXT : MonoBehaviour
{
    public Text textfinal;
    public Text textcustomer;
    public int moneytemp;
    public int totalmoney;
	// Use this for initialization
	void Start ()
	{
        moneytemp = 0;
        PlayerPrefs.SetInt("dinerototal", PlayerPrefs.GetInt("dinerototal") + MainGameController.totalMoneyMade);
        InvokeRepeating("AddMoney",0,0.001f);
	}
    void AddMoney()
    {
        moneytemp++;
        // Stops the count when it reaches the round's total; for example, 40 earned stops after
        // the fortieth call.
        if (moneytemp == MainGameController.totalMoneyMade)
        {
            CancelInvoke("AddMoney");
        }
    }
	// Update is called once per frame
	void Update () {
	    // A lost tutorial round and a zero-earning round both show 0 instead of the counter.
	    if (tutorial_script.Istutorial && MainGameController.perdido)
	    {
	        textfinal.text = Localization.GetString(Application.systemLanguage.ToString(), "finalwindow_totalmoney") + "0";
	    }
        else if (MainGameController.totalMoneyMade == 0)
        {
            textfinal.text = Localization.GetString(Application.systemLanguage.ToString(), "finalwindow_totalmoney") + "0";
        }
        else
        {
            textfinal.text = Localization.GetString(Application.systemLanguage.ToString(), "finalwindow_totalmoney") + moneytemp;
        }
	    
        textcustomer.text = Localization.GetString(Application.systemLanguage.ToString(), "finalwindow_totalcustomer") + MainGameController.clientesatendidos +"/"+MainGameController.requiredCustomer;

	}
}
