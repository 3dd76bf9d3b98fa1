/*
 * Paints a car with one of eight materials, chosen by an index saved for each car in PlayerPrefs,
 * and drives the color shop around that choice. When the object is enabled or disabled, the saved
 * index under "Car{counter}ColorDB" is painted again and copied into
 * ColorScripttScript.ColorCounter, so the preview begins and ends on the saved color. Every
 * LateUpdate paints the preview index from ColorCounter and sets the select/buy buttons and lock
 * icons from the ownership flags "Car{counter}Color{i}". Buying an index from 1 to 7 costs 1000
 * from "CashDB" and sets its flag. Selecting writes ColorCounter back as the car's saved index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CarRallyMatChangeScript : MonoBehaviour {
    /// <summary>
    /// Its counter is the car index built into every PlayerPrefs key used here, so saved colors and
    /// ownership flags are kept apart per car. Car_Upgrade_Back_Click is called on it after a color
    /// is selected.
    /// </summary>
    public MenuScript MenuScriptScript;
    /// <summary>
    /// ColorCounter is the preview index this class reads every frame. OnEnable and OnDisable
    /// overwrite it with the saved index.
    /// </summary>
    public ColorScriptt ColorScripttScript;
    /// <summary>
    /// Indexes 0 to 7 map in order to ColorMat_1 through ColorMat_8. Index 0 (ColorMat_1) is
    /// treated as owned without any PlayerPrefs flag.
    /// </summary>
    public Material ColorMat_1, ColorMat_2, ColorMat_3, ColorMat_4, ColorMat_5, ColorMat_6, ColorMat_7, ColorMat_8;
    /// <summary>
    /// ColorSelectButton and ColorBuyButton are always toggled as a pair, one visible and one
    /// hidden. NotEnoughCash is only ever shown here.
    /// </summary>
    public GameObject ColorSelectButton, ColorBuyButton, NotEnoughCash;
    public Text CashText;
    /// <summary>
    /// These three renderers always receive the same material that goes into slot 0 of this
    /// object's own renderer, so the whole body changes color together.
    /// </summary>
    public Renderer BumberRend, FrontRend, HoodRend;
    /// <summary>
    /// Scratch array for the renderer's material list. It is refilled from the renderer before each
    /// edit, so nothing is carried over between calls.
    /// </summary>
    Material[] mats;
    /// <summary>
    /// Element i is the lock icon for color index i. LockChecker never touches element 0, so that
    /// icon keeps whatever state the scene gives it.
    /// </summary>
    public GameObject[] Locks;

    /// <summary>
    /// Paints the saved color when the object becomes active. If the key is missing,
    /// PlayerPrefs.GetInt returns 0 and ColorMat_1 is painted. A stored value outside 0 to 7
    /// matches no branch and leaves the materials as they were, but that value is still copied into
    /// ColorCounter.
    /// </summary>
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 0)
        {
            // The array returned by materials is a copy, so changing mats[0] alone does nothing.
            // The edited array must be assigned back to the renderer, which the next lines do.
            // Only slot 0 is replaced; any other slots keep their materials.
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_1;
            FrontRend.material = ColorMat_1;
            HoodRend.material = ColorMat_1;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_2;
            FrontRend.material = ColorMat_2;
            HoodRend.material = ColorMat_2;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_3;
            FrontRend.material = ColorMat_3;
            HoodRend.material = ColorMat_3;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_4;
            FrontRend.material = ColorMat_4;
            HoodRend.material = ColorMat_4;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_5;
            FrontRend.material = ColorMat_5;
            HoodRend.material = ColorMat_5;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_6;
            FrontRend.material = ColorMat_6;
            HoodRend.material = ColorMat_6;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_7;
            FrontRend.material = ColorMat_7;
            HoodRend.material = ColorMat_7;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_8;
            FrontRend.material = ColorMat_8;
            HoodRend.material = ColorMat_8;
        }
        // Copies the saved index into the preview index so the next LateUpdate previews the saved
        // color rather than whatever was last browsed.
        ColorScripttScript.ColorCounter = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");
    }  

    /// <summary>
    /// Runs the same logic as OnEnable when the object is deactivated. A color that was previewed
    /// but not selected is therefore replaced by the saved one. For example, previewing index 4
    /// while "Car{counter}ColorDB" holds 2 ends with ColorMat_3 painted and ColorCounter set back
    /// to 2.
    /// </summary>
    void OnDisable()
    {
		if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 0)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_1;
            FrontRend.material = ColorMat_1;
            HoodRend.material = ColorMat_1;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_2;
            FrontRend.material = ColorMat_2;
            HoodRend.material = ColorMat_2;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_3;
            FrontRend.material = ColorMat_3;
            HoodRend.material = ColorMat_3;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_4;
            FrontRend.material = ColorMat_4;
            HoodRend.material = ColorMat_4;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_5;
            FrontRend.material = ColorMat_5;
            HoodRend.material = ColorMat_5;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_6;
            FrontRend.material = ColorMat_6;
            HoodRend.material = ColorMat_6;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_7;
            FrontRend.material = ColorMat_7;
            HoodRend.material = ColorMat_7;
        }
        else if (PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB") == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_8;
            FrontRend.material = ColorMat_8;
            HoodRend.material = ColorMat_8;
        }
        ColorScripttScript.ColorCounter = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");
    }

    /// <summary>
    /// Runs every frame after all Update calls, so a ColorCounter change made during Update in the
    /// same frame is painted and reflected in the buttons before rendering. ColorSelection and
    /// LockChecker read separate state and could run in either order.
    /// </summary>
    void LateUpdate()
    {
        ColorSelection();
        LockChecker();
    }

    /// <summary>
    /// Paints the material for the preview index and decides which button to show. For ColorCounter
    /// 3, ColorMat_4 is painted and the key "Car{counter}Color3" is read: 1 shows the select
    /// button, anything else shows the buy button. Index 0 always shows select. An index outside 0
    /// to 7 changes neither the materials nor the buttons.
    /// </summary>
    public void ColorSelection()
    {
        if (ColorScripttScript.ColorCounter == 0)
        {
            // The current list is read through sharedMaterials here, which avoids making
            // per-renderer material instances on the read side every frame. The edited array is
            // still assigned back through materials.
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[0] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_1;
            FrontRend.material = ColorMat_1;
            HoodRend.material = ColorMat_1;
            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);
        }
        else if (ColorScripttScript.ColorCounter == 1)
        {
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[0] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_2;
            FrontRend.material = ColorMat_2;
            HoodRend.material = ColorMat_2;
            // A flag of 1 means this color was bought for this car. A missing key reads as 0, so
            // an unbought color shows the buy button.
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
            mats[0] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_3;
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
            mats[0] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_4;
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
            mats[0] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_5;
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
            mats[0] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_6;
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
            mats[0] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_7;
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
            mats[0] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_8;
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
	/// Handles the buy button for the current preview index. Every index from 1 to 7 costs the same
	/// 1000. For example, with CashDB at 2500 and ColorCounter 5, the flag "Car{counter}Color5"
	/// becomes 1, CashDB drops to 1500, and the select button replaces the buy button.
	/// </summary>
	public void ColorBuyButton_Click()
    {
        if (ColorScripttScript.ColorCounter == 1 && PlayerPrefs.GetInt("CashDB") >= 1000)
        {
            // The ownership flag is written before the cash is deducted. ColorSelection reads this
            // flag on the next LateUpdate and keeps the select button showing.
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
        // The cash label is refreshed on every click, whether or not the purchase went through.
        CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
    }

    /// <summary>
    /// Saves the preview index as the car's color, calls the menu's back handler, then paints that
    /// color. No ownership check is made here; ColorSelection only makes the select button visible
    /// for index 0 or for owned colors.
    /// </summary>
    public void ColorSelectButton_Click()
    {
        // The index is saved before Car_Upgrade_Back_Click runs. If that call disables this
        // object, OnDisable then reads and paints the new index rather than the previous one.
        PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "ColorDB", ColorScripttScript.ColorCounter);
		MenuScriptScript.Car_Upgrade_Back_Click();
        // This repaint uses the same index mapping as OnEnable. A ColorCounter outside 0 to 7 is
        // still saved above but matches no branch here.
        if (ColorScripttScript.ColorCounter == 0)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_1;
            FrontRend.material = ColorMat_1;
            HoodRend.material = ColorMat_1;
        }
        else if (ColorScripttScript.ColorCounter == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_2;
            FrontRend.material = ColorMat_2;
            HoodRend.material = ColorMat_2;
        }
        else if (ColorScripttScript.ColorCounter == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_3;
            FrontRend.material = ColorMat_3;
            HoodRend.material = ColorMat_3;
        }
        else if (ColorScripttScript.ColorCounter == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_4;
            FrontRend.material = ColorMat_4;
            HoodRend.material = ColorMat_4;
        }
        else if (ColorScripttScript.ColorCounter == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_5;
            FrontRend.material = ColorMat_5;
            HoodRend.material = ColorMat_5;
        }
        else if (ColorScripttScript.ColorCounter == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_6;
            FrontRend.material = ColorMat_6;
            HoodRend.material = ColorMat_6;
        }
        else if (ColorScripttScript.ColorCounter == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_7;
            FrontRend.material = ColorMat_7;
            HoodRend.material = ColorMat_7;
        }
        else if (ColorScripttScript.ColorCounter == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;
            BumberRend.material = ColorMat_8;
            FrontRend.material = ColorMat_8;
            HoodRend.material = ColorMat_8;
        }
    }

    /// <summary>
    /// Shows a lock icon for each unowned color and hides it for each owned color. The loop starts
    /// at 1 because index 0 needs no purchase. With eight Locks, i runs from 1 to 7; if
    /// "Car2Color4" is 1 while counter is 2, Locks[4] is hidden. The loop follows Locks.Length, so
    /// a longer array would query flags for indexes that have no material.
    /// </summary>
    void LockChecker()
    {
        for (int i = 1; i < Locks.Length; i++)
        {
            // The ownership check uses the same key format as ColorSelection and
            // ColorBuyButton_Click, so a purchase hides its lock icon on the next frame.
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
