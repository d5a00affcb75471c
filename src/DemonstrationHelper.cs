/*
 * Shows a preview of a case's possible items before purchase, and runs a cooldown after a jackpot
 * case is opened. DemonstrationOpen picks the case price by language and binds the buy button to
 * OpenCase only when MoneyNums.Money covers it. It then fills DemonstrationItems with one tile per
 * Low, Normal and Good entry of the case. OpenCase hands the case number to CaseScript and clears
 * the preview, and Cancel clears it without buying. The static CaseScript.JackPot flag links them:
 * case 11 sets it, it hides tile prices, and after an opening it starts the timer that Update
 * counts down and saves to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemonstrationHelper : MonoBehaviour
{
    public GameObject Demonstration;

    /// <summary>
    /// Container for the preview tiles; its children are destroyed whenever the preview closes
    /// through OpenCase, Cancel or a failed funds check.
    /// </summary>
    public GameObject DemonstrationItems;
    /// <summary>
    /// Prefab for one tile: an Image for the item sprite, plus a Text on its first child's first
    /// child for the price label.
    /// </summary>
    public GameObject DemonstrationObj;
    public GameObject Roullete;

    public GameObject Home;

    public Button ButtonBuy;
    Button btn;

    public GameObject JackpotCase;

    public Text TimerText;
    /// <summary>
    /// Cooldown state kept as a string so it can be saved with PlayerPrefs.SetString: "1" while the
    /// jackpot cooldown runs, "0" otherwise.
    /// </summary>
    string s_Timer="0";

    /// <summary>
    /// Remaining cooldown as whole minutes plus a seconds count that runs down from 60; the pair
    /// starts at 4:60.
    /// </summary>
    float timerSec = 60;
    int timerMin = 4;

    /// <summary>
    /// Resumes a saved cooldown. Only "timerMin" is checked, because Update always writes all three
    /// keys together.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.HasKey("timerMin"))
        {
            s_Timer = PlayerPrefs.GetString("s_Timer");
            timerMin = PlayerPrefs.GetInt("timerMin");
            timerSec = PlayerPrefs.GetFloat("timerSec");
        }
        
    }

    void Update()
    {
        // While the cooldown runs, the jackpot button stays disabled, and the values are saved
        // every frame before the tick, so a restart resumes close to where it stopped.
        if (s_Timer=="1")
        {
            JackpotCase.GetComponent<Button>().enabled = false;

            PlayerPrefs.SetString("s_Timer", s_Timer);
            PlayerPrefs.SetFloat("timerSec", timerSec);
            PlayerPrefs.SetInt("timerMin",timerMin);

            // Seconds fall by frame time. Once they reach zero they restart at 60 and one minute
            // is taken off, e.g. 4:0.02 minus 0.03 gives 3:60, with the overshoot dropped.
            timerSec -= Time.deltaTime;
            Debug.Log(timerSec);
            if (timerSec <= 0)
            {
                timerSec = 60;
                timerMin--;
                
            }
            // Mathf.Round gives whole seconds with no zero padding, so 3 minutes and 5 seconds
            // shows as "3:5".
            if (LeanguageHelper.Language == "Russian")
                TimerText.text = timerMin + ":" + Mathf.Round(timerSec) + " минут";
            else
                TimerText.text = timerMin + ":" + Mathf.Round(timerSec) + " minutes";
            // The cooldown ends once the minutes reach 0 and one second or less remains. The timer
            // resets to 4:60 and is saved with "0", so a restart neither resumes the cooldown nor
            // starts the next one from the old near-zero values.
            if (timerMin <= 0 && timerSec <= 1)
            {
                timerMin = 4;
                timerSec = 60;
                s_Timer = "0";
                PlayerPrefs.SetString("s_Timer", s_Timer);
                PlayerPrefs.SetFloat("timerSec", timerSec);
                PlayerPrefs.SetInt("timerMin",timerMin);
                JackpotCase.GetComponent<Button>().enabled = true;

                TimerText.text = string.Empty;
            }
        }
        
    }

    /// <summary>
    /// Bound to the buy button by DemonstrationOpen. It runs the roulette and hides the preview; if
    /// CaseScript.JackPot is set afterwards, it locks the jackpot button and sets s_Timer to "1",
    /// so Update starts the cooldown next frame.
    /// </summary>
    void OpenCase(int casenum)
    {
        Roullete.GetComponent<CaseScript>().OpenCase(casenum);
        Demonstration.SetActive(false);
        if (CaseScript.JackPot)
        {
                JackpotCase.GetComponent<Button>().enabled = false;
                s_Timer = "1";
        }
        // AddListener accumulates, so the listener is removed here; otherwise the next preview's
        // click would also open this case.
        ButtonBuy.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();

        // Destroy takes effect at the end of the frame, so destroying children inside this loop
        // does not disturb the iteration over the transform.
        foreach (Transform t in DemonstrationItems.transform)
        {
            Destroy(t.gameObject);
        }

    }

    void EmptyMethod()
    {

    }

    /// <summary>
    /// Entry point for the case buttons, with caseNum from 0 to 12. Russian uses the first price
    /// table and every other language uses the second. Only case 11 also sets CaseScript.JackPot,
    /// which Cancel clears.
    /// </summary>
    public void DemonstrationOpen(int caseNum)
    {
        
        // Kept for any caseNum outside 0–12.
        int casePrice = 100;

        if (LeanguageHelper.Language == "Russian")
        {

        if (caseNum==0)
        {
            casePrice = 100;
        }

        if (caseNum == 1)
        {
            casePrice = 500;
        }

        if (caseNum == 2)
        {
            casePrice = 1000;
        }

        if (caseNum == 3)
        {
            casePrice = 250;
        }

        if (caseNum == 4)
        {
            casePrice = 500;
        }

        if (caseNum == 5)
        {
            casePrice = 30000;
        }

        if (caseNum == 6)
        {
            casePrice = 70000;
        }

        if (caseNum == 7)
        {
            casePrice = 2000;
        }

        if (caseNum == 8)
        {
            casePrice = 2000000;
        }

        if (caseNum == 9)
        {
            casePrice = 90000;
        }

        if (caseNum == 10)
        {
            casePrice = 70000;
        }

        if (caseNum == 11)
        {
            casePrice = 80000;
                CaseScript.JackPot = true;
        }

        if (caseNum == 12)
        {
            casePrice = 20000000;
        }
        }

        else
        {
            if (caseNum == 0)
            {
                casePrice = 2;
            }

            if (caseNum == 1)
            {
                casePrice = 10;
            }

            if (caseNum == 2)
            {
                casePrice = 20;
            }

            if (caseNum == 3)
            {
                casePrice = 5;
            }

            if (caseNum == 4)
            {
                casePrice = 10;
            }

            if (caseNum == 5)
            {
                casePrice = 500;
            }

            if (caseNum == 6)
            {
                casePrice = 1100;
            }

            if (caseNum == 7)
            {
                casePrice = 35;
            }

            if (caseNum == 8)
            {
                casePrice = 34000;
            }

            if (caseNum == 9)
            {
                casePrice = 1500;
            }

            if (caseNum == 10)
            {
                casePrice = 1100;
            }

            if (caseNum == 11)
            {
                casePrice = 1400;
                    CaseScript.JackPot = true;
                }

            if (caseNum == 12)
            {
                casePrice = 350000;
            }
        }



        if (MoneyNums.Money >= casePrice)
        {
            // The lambda captures caseNum, so the click opens the previewed case. With Money 150
            // and a price of 500, no listener is bound and the panel is cleared instead.
            ButtonBuy.gameObject.GetComponent<Button>().onClick.AddListener(() => OpenCase(caseNum));
        }
        else
        {
            ButtonBuy.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            Home.SetActive(true);
            Demonstration.SetActive(false);

            foreach (Transform t in DemonstrationItems.transform)
            {
                Destroy(t.gameObject);
            }
        }

        Demonstration.SetActive(true);
        Home.SetActive(false);        

        // ws is indexed by caseNum, so it needs an entry for every case a button can pass. The
        // loops below add tiles in the order Low, Normal, Good.
        WSprites[] ws = Roullete.GetComponent<CaseScript>().ws;
        Debug.Log("CaseScript.JackPot " + CaseScript.JackPot);
        for (int i = 0; i < ws[caseNum].Low.Length; i++)
        {
            GameObject obj = Instantiate(DemonstrationObj);

                obj.transform.SetParent(DemonstrationItems.transform);
                // SetParent keeps world scale by default, which can leave the tile scaled by its
                // parent; resetting the local scale sizes it as in the prefab.
                obj.transform.localScale = new Vector2(1, 1);

            obj.GetComponent<Image>().sprite = ws[caseNum].Low[i].GameImage;

            if (LeanguageHelper.Language == "Russian")
            {
                if (CaseScript.JackPot)
                {
                    // A jackpot case shows "?????" in place of every item price; for other cases
                    // the Russian label shows the price with "₽".
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "?????";
                }
                else
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = ws[caseNum].Low[i].ItemPrice + "₽";
            }
            else
            {
                if (CaseScript.JackPot)
                {
                        obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "?????";
                }
                else
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = ws[caseNum].Low[i].ItemPrice / 58 + "$";
            }

        }

            for (int i = 0; i < ws[caseNum].Normal.Length; i++)
            {
                GameObject obj = Instantiate(DemonstrationObj);

                obj.transform.SetParent(DemonstrationItems.transform);
                obj.transform.localScale = new Vector2(1, 1);

                obj.GetComponent<Image>().sprite = ws[caseNum].Normal[i].GameImage;
            if (LeanguageHelper.Language == "Russian")
            {
                if (CaseScript.JackPot)
                {
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "?????";
                }
                else
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = ws[caseNum].Normal[i].ItemPrice + "₽";
            }
            else
            {
                if (CaseScript.JackPot)
                {
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "?????";
                }
                else
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = ws[caseNum].Normal[i].ItemPrice / 58 + "$";

            }

        }

            for (int i = 0; i < ws[caseNum].Good.Length; i++)
            {
                GameObject obj = Instantiate(DemonstrationObj);

                obj.transform.SetParent(DemonstrationItems.transform);
                obj.transform.localScale = new Vector2(1, 1);

                obj.GetComponent<Image>().sprite = ws[caseNum].Good[i].GameImage;

            if (LeanguageHelper.Language == "Russian")
            {
                if (CaseScript.JackPot)
                {
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "?????";
                }
                else
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = ws[caseNum].Good[i].ItemPrice + "₽";
            }
            else
            {
                if (CaseScript.JackPot)
                {
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "?????";
                }
                else
                    obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = ws[caseNum].Good[i].ItemPrice / 58 + "$";
            }
        }
           
    }


    /// <summary>
    /// Closes the preview without buying. It clears the jackpot flag so the next preview shows
    /// prices, drops any bound buy listener and destroys the tiles.
    /// </summary>
    public void Cancel()
    {
        CaseScript.JackPot = false;
        ButtonBuy.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        Home.SetActive(true);
        Demonstration.SetActive(false);

        foreach (Transform t in DemonstrationItems.transform)
        {
            Destroy(t.gameObject);
        }
    }
}
