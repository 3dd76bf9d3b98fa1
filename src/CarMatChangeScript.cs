/*
 * Drives a car color shop. The renderer on this object previews the material picked by
 * ColorScripttScript.ColorCounter, while saved PlayerPrefs decide which colors are owned and which
 * one is applied. OnEnable and OnDisable load this car's saved color index, keyed by
 * MenuScriptScript.counter, into both the renderer and the shared counter. Each LateUpdate
 * repaints the preview, swaps the select and buy buttons, and refreshes the lock icons from the
 * owned flags. The buy handler spends cash and marks a color owned; the select handler saves the
 * counter as the car's color and calls back into the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CarMatChangeScript : MonoBehaviour
{
    /// <summary>
    /// Its counter field is the car index built into every PlayerPrefs key here, so owned colors
    /// and the chosen color are stored separately for each car.
    /// </summary>
    public MenuScript MenuScriptScript;
    /// <summary>
    /// Shared color index from 0 to 7. This script reads it every frame and also overwrites it on
    /// enable and disable.
    /// </summary>
    public ColorScriptt ColorScripttScript;
    /// <summary>
    /// Materials are matched to color indices in order: ColorMat_1 is index 0, and so on through
    /// ColorMat_8 at index 7.
    /// </summary>
    public Material ColorMat_1;
    public Material ColorMat_2;
    public Material ColorMat_3;
    public Material ColorMat_4;
    public Material ColorMat_5;
    public Material ColorMat_6;
    public Material ColorMat_7;
    public Material ColorMat_8;
    public GameObject ColorSelectButton;
    public GameObject ColorBuyButton;
    /// <summary>
    /// Lock icons indexed by color. Only indices from 1 up are toggled, so Locks[0] keeps whatever
    /// state the scene gives it.
    /// </summary>
    public GameObject[] Locks;
    public GameObject NotEnoughCash;
    public Text CashText;

   
    void OnEnable()
    {
        // Reads the saved chosen color for this car; for example, counter 3 reads key Car3ColorDB.
        // GetInt returns 0 when the key is missing, so a car with no saved choice gets ColorMat_1.
        int ch = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");
        if (ch ==0)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_1;
        }
        if (ch == 1)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_2;
        }
        if (ch == 2)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_3;
        }
        if (ch == 3)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_4;
        }
        if (ch == 4)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_5;
        }
        if (ch == 5)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_6;
        }
        if (ch == 6)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_7;
        }
        if (ch == 7)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_8;
        }
        // The counter is set even when ch is outside 0 to 7. In that case the material is left
        // unchanged, and ColorSelection matches no branch.
        ColorScripttScript.ColorCounter = ch;
    }
    private void OnDisable()
    {
        // Reloads the saved color on disable, so a color that was previewed but never selected
        // does not stay on the renderer or in the shared counter.
        int ch = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");
        if (ch == 0)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_1;
        }
        if (ch == 1)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_2;
        }
        if (ch == 2)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_3;
        }
        if (ch == 3)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_4;
        }
        if (ch == 4)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_5;
        }
        if (ch == 5)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_6;
        }
        if (ch == 6)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_7;
        }
        if (ch == 7)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_8;
        }
        ColorScripttScript.ColorCounter = ch;
    }
    
    /// <summary>
    /// Runs after every Update call of the frame, so a counter change made in any Update is shown
    /// in that same frame.
    /// </summary>
    void LateUpdate()
    {
        ColorSelection();
        LockChecker();
    }
    void ColorSelection()
    {
        // Color 0 has no ownership check here: it always offers the select button.
        if (ColorScripttScript.ColorCounter == 0)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_1;
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else if (ColorScripttScript.ColorCounter == 1)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_2;
            // The ownership flag key is Car{car}Color{index}; for car 2 and color 1 that is
            // Car2Color1, and only the value 1 counts as owned. An unowned color is still
            // previewed on the renderer, but the buy button is offered instead of select.
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter) == 1)
            {
                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }
            else
            {
                ColorSelectButton.SetActive(false);
                ColorBuyButton.SetActive(true);
            }
        }
        else if (ColorScripttScript.ColorCounter == 2)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_3;
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter) == 1)
            {
                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }
            else
            {
                ColorSelectButton.SetActive(false);
                ColorBuyButton.SetActive(true);
            }
        }
        else if (ColorScripttScript.ColorCounter == 3)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_4;
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter) == 1)
            {
                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }
            else
            {
                ColorSelectButton.SetActive(false);
                ColorBuyButton.SetActive(true);
            }
        }
        else if (ColorScripttScript.ColorCounter == 4)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_5;
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter) == 1)
            {
                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }
            else
            {
                ColorSelectButton.SetActive(false);
                ColorBuyButton.SetActive(true);
            }
        }
        else if (ColorScripttScript.ColorCounter == 5)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_6;
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter) == 1)
            {
                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }
            else
            {
                ColorSelectButton.SetActive(false);
                ColorBuyButton.SetActive(true);
            }
        }
        else if (ColorScripttScript.ColorCounter == 6)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_7;
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter) == 1)
            {
                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }
            else
            {
                ColorSelectButton.SetActive(false);
                ColorBuyButton.SetActive(true);
            }
        }
        else if (ColorScripttScript.ColorCounter == 7)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_8;
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter) == 1)
            {
                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }
            else
            {
                ColorSelectButton.SetActive(false);
                ColorBuyButton.SetActive(true);
            }
        }

    }
    /// <summary>
    /// Every paid color costs 1000 from CashDB. With 1500 cash and color 4, flag Car{car}Color4
    /// becomes 1 and cash drops to 500. With 900 cash, or with counter 0, the else branch shows
    /// NotEnoughCash and nothing is saved.
    /// </summary>
    public void ColorBuyButton_Click()
    {
        if (ColorScripttScript.ColorCounter == 1 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            // The flag is written before cash is deducted. LateUpdate then reads it and keeps the
            // select button showing from the next frame on.
            PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);
            PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB") - 1000);
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else if (ColorScripttScript.ColorCounter == 2 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);
            PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB") - 1000);
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else if (ColorScripttScript.ColorCounter == 3 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);
            PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB") - 1000);
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else if (ColorScripttScript.ColorCounter == 4 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);
            PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB") - 1000);
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else if (ColorScripttScript.ColorCounter == 5 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);
            PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB") - 1000);
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else if (ColorScripttScript.ColorCounter == 6 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);
            PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB") - 1000);
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else if (ColorScripttScript.ColorCounter == 7 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);
            PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB") - 1000);
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else
        {
            NotEnoughCash.SetActive(true);
        }
       // The cash label is refreshed on both paths from the stored value, not from a local copy.
       CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
    }
    public void ColorSelectButton_Click()
    {
        // Saves without checking ownership, so it depends on ColorSelection showing the select
        // button only for color 0 or owned colors. OnEnable and OnDisable read this saved index
        // back later.
        PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "ColorDB", ColorScripttScript.ColorCounter);
        // Menu navigation runs before the material assignment below. The stored choice is already
        // written at this point, so anything that reads Car{car}ColorDB during this call sees the
        // new color.
        MenuScriptScript.Car_Upgrade_Back_Click();
        if (ColorScripttScript.ColorCounter == 0)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_1;
        }
        else if (ColorScripttScript.ColorCounter == 1)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_2;
        }
        else if (ColorScripttScript.ColorCounter == 2)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_3;
        }
        else if (ColorScripttScript.ColorCounter == 3)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_4;
        }
        else if (ColorScripttScript.ColorCounter == 4)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_5;
        }
        else if (ColorScripttScript.ColorCounter == 5)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_6;
        }
        else if (ColorScripttScript.ColorCounter == 6)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_7;
        }
        else if (ColorScripttScript.ColorCounter == 7)
        {
            gameObject.GetComponent<Renderer>().material = ColorMat_8;
        }
    }
    void LockChecker()
    {
       

        // Starts at 1 because color 0 has no ownership flag. Each lock is hidden only when its
        // color's flag equals 1, and the length of Locks alone sets how many flags are checked.
        for (int i = 1; i < Locks.Length; i++)
        {
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + i) == 1)
            {
                Locks[i].SetActive(false);
            }
            else
            {
                Locks[i].SetActive(true);
            }
        }

      }
}
