/*
 * Lets the player preview, buy and apply eight paint materials on material slot 6 of this object's
 * Renderer, with all state kept in PlayerPrefs per car index taken from MenuScriptScript.counter.
 * OnEnable and OnDisable put the saved color back and copy it into
 * ColorScripttScript.ColorCounter. Every LateUpdate then paints whatever ColorCounter holds and
 * sets the Select/Buy buttons and lock icons from the ownership keys. The buy handler takes 1000
 * from CashDB and records ownership, and the select handler stores ColorCounter as the car's saved
 * color. Color indices 0 to 7 map to ColorMat_1 to ColorMat_8, and color 0 is treated as owned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;


/// <summary>
/// Needs a Renderer on the same GameObject with at least seven material slots, since every path
/// writes index 6.
/// </summary>
public class OffRoadCarMatChangeScript : MonoBehaviour
{
    //Script Holder
    public MenuScript MenuScriptScript;
    /// <summary>
    /// Supplies ColorCounter, the color index being previewed; this script reads it every frame and
    /// overwrites it on enable and disable.
    /// </summary>
    public ColorScriptt ColorScripttScript;

    //Mat
    public Material ColorMat_1;
    /// <summary>
    /// Index n uses ColorMat_(n+1): for example, color index 3 paints ColorMat_4 into slot 6.
    /// </summary>
    public Material ColorMat_2;
    public Material ColorMat_3;
    public Material ColorMat_4;
    public Material ColorMat_5;
    public Material ColorMat_6;
    public Material ColorMat_7;
    public Material ColorMat_8;

    //UI
    public GameObject ColorSelectButton;
    /// <summary>
    /// Every branch in this class that shows ColorSelectButton hides ColorBuyButton, and the
    /// reverse, so only one is visible after each update.
    /// </summary>
    public GameObject ColorBuyButton;
    /// <summary>
    /// Activated by ColorBuyButton_Click when a purchase does not go through; this class only ever
    /// activates it.
    /// </summary>
    public GameObject NotEnoughCash;
    /// <summary>
    /// Refreshed from CashDB at the end of every buy attempt.
    /// </summary>
    public Text CashText;

    /// <summary>
    /// Scratch copy of the Renderer's material array; each use reloads it before editing, so it
    /// carries nothing between calls.
    /// </summary>
    Material[] mats;
    /// <summary>
    /// Lock icons indexed by color; LockChecker updates entries 1 onward and leaves entry 0 as
    /// placed.
    /// </summary>
    public GameObject[] Locks;

    //re enable and CarSelection
    void OnEnable()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a car with no saved color gets
        // ColorMat_1; for example, counter 2 builds the key "Car2ColorDB".
        int SavedColor = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");
        if (SavedColor == 0)
        {
            // Renderer.materials hands back an array, so slot 6 is edited in that array and the
            // whole array is assigned back; changing the array alone would not repaint the car.
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_1;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_2;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_3;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_4;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }

        else if (SavedColor == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_5;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_6;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_7;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_8;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        // Syncing the counter makes the next LateUpdate preview the saved color rather than the
        // last one browsed; a saved value outside 0 to 7 still lands here even though no material
        // changed.
        ColorScripttScript.ColorCounter = SavedColor;

    }
    /// <summary>
    /// Same restore as OnEnable, so leaving this object drops any previewed but unselected color
    /// and resets ColorCounter to the saved index.
    /// </summary>
    void OnDisable()
    {
        int SavedColor = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");
        if (SavedColor == 0)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_1;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_2;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_3;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_4;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }

        else if (SavedColor == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_5;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_6;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_7;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (SavedColor == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_8;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        ColorScripttScript.ColorCounter = SavedColor;
    }

    // color selection
    private void LateUpdate()
    {
        // LateUpdate runs after all Update calls, so a ColorCounter change made in an Update this
        // frame is painted and its buttons set in the same frame; the two calls do not depend on
        // each other.
        ColorSelection();
        LockChecker();

    }

    //Color Selector
    public void ColorSelection()
    {
        // Color 0 always shows Select without reading any ownership key.
        if (ColorScripttScript.ColorCounter == 0)
        {
            // This method starts from sharedMaterials, edits slot 6 and assigns the array to
            // materials, and it does so every frame for the current counter.
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[6] = ColorMat_1;
            this.gameObject.GetComponent<Renderer>().materials = mats;
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);

        }
        else if (ColorScripttScript.ColorCounter == 1)
        {
            // Colors 1 to 7 share one pattern: repaint, then show Select if the color is owned,
            // otherwise Buy.
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[6] = ColorMat_2;
            this.gameObject.GetComponent<Renderer>().materials = mats;
            // Only a stored 1 counts as bought, so a missing key (read as 0) shows Buy; for
            // example, counter 3 and ColorCounter 1 read "Car3Color1".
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
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[6] = ColorMat_3;
            this.gameObject.GetComponent<Renderer>().materials = mats;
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
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[6] = ColorMat_4;
            this.gameObject.GetComponent<Renderer>().materials = mats;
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
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[6] = ColorMat_5;
            this.gameObject.GetComponent<Renderer>().materials = mats;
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
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[6] = ColorMat_6;
            this.gameObject.GetComponent<Renderer>().materials = mats;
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
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[6] = ColorMat_7;
            this.gameObject.GetComponent<Renderer>().materials = mats;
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
            // A ColorCounter below 0 or above 7 matches no branch, leaving the material and both
            // buttons as they were.
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[6] = ColorMat_8;
            this.gameObject.GetComponent<Renderer>().materials = mats;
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

    //Color Buy Button
    public void ColorBuyButton_Click()
    {
        // Colors 1 to 7 each cost 1000 from CashDB. For example, with counter 2, CashDB 1500 and
        // color 4, "Car2Color4" becomes 1 and 500 remains. With CashDB 999, color 0, or any index
        // outside 1 to 7, the call falls to the else and shows NotEnoughCash.
        if (ColorScripttScript.ColorCounter == 1 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            // Writes the same ownership key that ColorSelection and LockChecker read, so the lock
            // icon also clears on the next LateUpdate.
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
            NotEnoughCash.SetActive(true);
        // Runs whether or not the purchase went through, so the label always shows the stored
        // CashDB.
        CashText.text = PlayerPrefs.GetInt("CashDB").ToString();

    }

    //Color Yes Button
    public void ColorSelectButton_Click()
    {
        // Saves the previewed index under the key that OnEnable and OnDisable read. Ownership is
        // not rechecked here; ColorSelection only shows this button for color 0 or an owned color.
        PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "ColorDB", ColorScripttScript.ColorCounter);
        // The save comes before this call, so if the call disables this object, OnDisable already
        // reads the new color.
        MenuScriptScript.Car_Upgrade_Back_Click();
        // Applies the chosen material from the materials array, the same way OnEnable does.
        if (ColorScripttScript.ColorCounter == 0)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_1;
            this.gameObject.GetComponent<Renderer>().materials = mats;

        }
        else if (ColorScripttScript.ColorCounter == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_2;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_3;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_4;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }

        else if (ColorScripttScript.ColorCounter == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_5;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_6;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_7;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[6] = ColorMat_8;
            this.gameObject.GetComponent<Renderer>().materials = mats;
        }

    }

    /// <summary>
    /// Keeps lock icons matching ownership for the current car; LateUpdate calls it every frame.
    /// </summary>
    void LockChecker()
    {

        // Starts at 1 because color 0 needs no purchase; with eight locks it checks colors 1 to 7,
        // and Locks[0] is never changed.
        for (int i = 1; i < Locks.Length; i++)
        {
            // A lock hides only when its key holds 1, e.g. "Car2Color5" for car 2, color 5;
            // missing keys read 0 and keep the lock shown.
            if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + i) == 1)
                Locks[i].SetActive(false);
            else
                Locks[i].SetActive(true);
        }


    }




}
