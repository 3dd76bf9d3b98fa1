/*
 * Drives the car colour screen by painting one of eight materials onto slot 9 of this object's
 * renderer and onto the front and hood renderers, then showing either a select or a buy button and
 * keeping lock icons in step with what has been bought. The colour index being shown lives in
 * ColorScriptt.ColorCounter; this class sets it from PlayerPrefs on enable and disable and reads
 * it every frame in LateUpdate. Stored state sits in PlayerPrefs under keys built from
 * MenuScriptScript.counter: "Car{n}ColorDB" for the applied colour, "Car{n}Color{i}" set to 1 once
 * colour i is bought, and "CashDB" for money. Buying charges 1000 and marks ownership, while
 * selecting stores the index as the applied colour and then calls
 * MenuScriptScript.Car_Upgrade_Back_Click.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarRallyMatChangeScript2 : MonoBehaviour
{

    /// <summary>
    /// Its counter field picks which car's keys are read and written; every PlayerPrefs key in this
    /// class except "CashDB" embeds it.
    /// </summary>
    public MenuScript MenuScriptScript;
   

    /// <summary>
    /// Shared holder of the colour index 0..7 being previewed; this class writes it in OnEnable and
    /// OnDisable and reads it every frame.
    /// </summary>
    public ColorScriptt ColorScripttScript;
    /// <summary>
    /// ColorMat_1..ColorMat_8 map to colour indices 0..7, so ColorMat_k goes with index k-1.
    /// </summary>
    public Material ColorMat_1;
    public Material ColorMat_2;
    public Material ColorMat_3;
    public Material ColorMat_4;
    public Material ColorMat_5;
    public Material ColorMat_6;
    public Material ColorMat_7;
    public Material ColorMat_8;

    /// <summary>
    /// After ColorSelection runs for an index in 0..7, exactly one of these two is active: select
    /// when the colour is index 0 or owned, buy otherwise.
    /// </summary>
    public GameObject ColorSelectButton;
    public GameObject ColorBuyButton;
    /// <summary>
    /// Only switched on in this class, in the final else branch of ColorBuyButton_Click; nothing
    /// here hides it again.
    /// </summary>
    public GameObject NotEnoughCash;
    public Text CashText;

    public Renderer FrontRend;
    public Renderer HoodRend;

    /// <summary>
    /// Scratch array reused by every method: it is filled from the renderer, slot 9 is replaced,
    /// and it is assigned back, because changing an element of the array the getter returns does
    /// not by itself change the renderer.
    /// </summary>
    Material[] mats;

    /// <summary>
    /// Indexed by colour index; LockChecker drives elements 1 and up and leaves element 0 as it is.
    /// </summary>
    public GameObject[] Locks;

    void OnEnable()
    {
        // GetInt returns 0 when the key has never been written, so a car with no saved colour
        // comes up with ColorMat_1. Example: counter 4 reads key "Car4ColorDB".
        int SavedColor = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");

        if (SavedColor == 0)
        {
            // The body renderer needs at least ten material slots because slot 9 is overwritten; a
            // shorter array throws IndexOutOfRangeException.
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;

            // In every branch the front and hood renderers take the same material as body slot 9.
            FrontRend.material = ColorMat_1;
            HoodRend.material = ColorMat_1;

        }
        else if (SavedColor == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_2;
            HoodRend.material = ColorMat_2;
        }
        else if (SavedColor == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_3;
            HoodRend.material = ColorMat_3;
        }
        else if (SavedColor == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_4;
            HoodRend.material = ColorMat_4;
        }
        else if (SavedColor == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_5;
            HoodRend.material = ColorMat_5;
        }
        else if (SavedColor == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_6;
            HoodRend.material = ColorMat_6;
        }
        else if (SavedColor == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_7;
            HoodRend.material = ColorMat_7;
        }
        else if (SavedColor == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_8;
            HoodRend.material = ColorMat_8;
        }
        // Set even when SavedColor is outside 0..7; in that case no branch above changed a
        // material, and ColorSelection will match no branch either.
        ColorScripttScript.ColorCounter = SavedColor;

    }

    /// <summary>
    /// Repeats OnEnable, so a colour that was only previewed and never stored through
    /// ColorSelectButton_Click is replaced by the saved one when the object is switched off.
    /// </summary>
    void OnDisable()
    {
        int SavedColor = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");

        if (SavedColor == 0)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_1;
            HoodRend.material = ColorMat_1;

        }
        else if (SavedColor == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_2;
            HoodRend.material = ColorMat_2;
        }
        else if (SavedColor == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_3;
            HoodRend.material = ColorMat_3;
        }
        else if (SavedColor == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_4;
            HoodRend.material = ColorMat_4;
        }
        else if (SavedColor == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_5;
            HoodRend.material = ColorMat_5;
        }
        else if (SavedColor == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_6;
            HoodRend.material = ColorMat_6;
        }
        else if (SavedColor == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_7;
            HoodRend.material = ColorMat_7;
        }
        else if (SavedColor == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_8;
            HoodRend.material = ColorMat_8;
        }

        // Resets the shared index too, so ColorScriptt's enlarged button matches the saved colour
        // rather than the last preview.
        ColorScripttScript.ColorCounter = SavedColor;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate runs after every Update in a frame, so a ColorCounter change made earlier in
        // the frame is shown in that same frame.
        ColorSelection();
        LockChecker();

    }

    /// <summary>
    /// Previews the colour at ColorCounter every frame and picks the button. Index 0 always gets
    /// the select button, and indices 1..7 get it only when "Car{n}Color{i}" is 1. An index outside
    /// 0..7 matches no branch, so the materials and buttons stay as they were.
    /// </summary>
    public void ColorSelection()
    {

        if (ColorScripttScript.ColorCounter == 0)
        {
            // Reads sharedMaterials here, unlike the other methods; reading materials would create
            // renderer-owned material copies, and this path runs every frame.
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[9] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_1;
            HoodRend.material = ColorMat_1;

            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }

        else if (ColorScripttScript.ColorCounter == 1)
        {

            mats = GetComponent<Renderer>().sharedMaterials;
            mats[9] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_2;
            HoodRend.material = ColorMat_2;

            // Ownership check. Example: counter 3 with ColorCounter 1 reads "Car3Color1"; a value
            // of 1 means bought and shows select, and any other value, including 0 for a missing
            // key, shows buy.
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
            mats[9] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_3;
            HoodRend.material = ColorMat_3;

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
            mats[9] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_4;
            HoodRend.material = ColorMat_4;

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
            mats[9] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_5;
            HoodRend.material = ColorMat_5;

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
            mats[9] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_6;
            HoodRend.material = ColorMat_6;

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
            mats[9] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_7;
            HoodRend.material = ColorMat_7;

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

            mats = GetComponent<Renderer>().sharedMaterials;
            mats[9] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_8;
            HoodRend.material = ColorMat_8;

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
    /// Buys the colour at ColorCounter for 1000 when CashDB holds at least that much: it sets the
    /// ownership key to 1, subtracts 1000 and swaps to the select button. Example: CashDB 2500 with
    /// index 4 leaves 1500 and sets "Car{n}Color4" to 1, while CashDB 999 leaves cash unchanged and
    /// shows NotEnoughCash.
    /// </summary>
    public void ColorBuyButton_Click()
    {
        // Index 0 and any index outside 1..7 have no branch here, so they fall through to the
        // NotEnoughCash branch whatever the cash.
        if (ColorScripttScript.ColorCounter == 1 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);
            // Cash is read again rather than cached, so the stored value is the amount checked in
            // the condition above minus 1000, and it cannot drop below zero through this path.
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
        // Refreshed after both success and failure, so the label always shows the current CashDB.
        CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
    }

    /// <summary>
    /// Applies the previewed colour: it stores ColorCounter as the car's saved colour, calls
    /// Car_Upgrade_Back_Click, and then paints the same material that ColorSelection shows for that
    /// index.
    /// </summary>
    public void ColorSelectButton_Click()
    {
        // Saved before the call below, so anything that reads "Car{n}ColorDB" during that call,
        // including OnDisable if this object is switched off, sees the new index and keeps it
        // instead of reverting to the old one.
        PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "ColorDB", ColorScripttScript.ColorCounter);

        MenuScriptScript.Car_Upgrade_Back_Click();

        // Reads materials, as OnEnable does; for an index outside 0..7 nothing is repainted,
        // although the index was still stored above.
        if (ColorScripttScript.ColorCounter == 0)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_1;
            HoodRend.material = ColorMat_1;
        }

        else  if (ColorScripttScript.ColorCounter == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_2;
            HoodRend.material = ColorMat_2;
        }

        else if (ColorScripttScript.ColorCounter == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_3;
            HoodRend.material = ColorMat_3;
        }

        else if (ColorScripttScript.ColorCounter == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_4;
            HoodRend.material = ColorMat_4;
        }

        else if (ColorScripttScript.ColorCounter == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_5;
            HoodRend.material = ColorMat_5;
        }

        else if (ColorScripttScript.ColorCounter == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_6;
            HoodRend.material = ColorMat_6;
        }

        else if (ColorScripttScript.ColorCounter == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_7;
            HoodRend.material = ColorMat_7;
        }

        else if (ColorScripttScript.ColorCounter == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[9] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;

            FrontRend.material = ColorMat_8;
            HoodRend.material = ColorMat_8;
        }
    }

    /// <summary>
    /// Shows lock i for each colour i from 1 to Locks.Length-1 that has not been bought for the
    /// current car, and hides it once "Car{n}Color{i}" is 1. The loop starts at 1 because colour 0
    /// never needs buying. Example: counter 2 and i 5 read "Car2Color5"; a missing key gives 0 and
    /// the lock stays visible.
    /// </summary>
    void LockChecker()
    {
        for(int i = 1; i < Locks.Length; i++)
        {
            if(PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + i) == 1)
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
