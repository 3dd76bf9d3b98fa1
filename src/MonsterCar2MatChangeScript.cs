/*
 * Shows and sells paint colors for one car model by swapping the first material slot on this
 * object's Renderer. Keys are built from n = MenuScriptScript.counter: the chosen color index is
 * saved in PlayerPrefs under "Car{n}ColorDB", and each bought color i is saved under
 * "Car{n}Color{i}" with value 1. OnEnable and OnDisable put the saved color back on the renderer
 * and copy it into ColorScripttScript.ColorCounter, which is the index being previewed. Each
 * LateUpdate paints the previewed index, shows either the Select or the Buy button from its unlock
 * flag, and refreshes the lock icons. The click handlers either buy the previewed color for 1000
 * from "CashDB" or save it as the car's color.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterCar2MatChangeScript : MonoBehaviour
{

    /// <summary>
    /// Its counter field is the car number placed in every PlayerPrefs key here, so changing it
    /// switches which car's saved color and unlock flags are read and written.
    /// </summary>
    public MenuScript MenuScriptScript;
    public ColorScriptt ColorScripttScript;
    /// <summary>
    /// ColorMat_1 through ColorMat_8 match color indices 0 through 7; each branch below puts the
    /// matching material into slot 0 of the renderer.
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
    /// Exactly one of these two buttons is left active for an index 0 to 7: Select when the color
    /// is free or bought, Buy otherwise.
    /// </summary>
    public GameObject ColorSelectButton;
    public GameObject ColorBuyButton;
    /// <summary>
    /// Activated when a purchase is refused; nothing in this class deactivates it again.
    /// </summary>
    public GameObject NotEnoughCash;

    public Text CashText;
    /// <summary>
    /// Scratch array reused by every method; it holds a copy of the renderer's materials, which
    /// only takes effect once assigned back to Renderer.materials.
    /// </summary>
    Material[] mats;
    /// <summary>
    /// Indexed by color index; element 0 is never touched by LockChecker, so color 0 has no lock
    /// shown or hidden here.
    /// </summary>
    public GameObject[] Locks;

    /// <summary>
    /// Restores the car's saved color when the object turns on, so the preview starts from the
    /// color the player actually chose.
    /// </summary>
    private void OnEnable()
    {
        // GetInt returns 0 when the key is missing, so a car with no saved choice shows ColorMat_1
        // and previews index 0.
        int ColorDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");

        // Only 0 to 7 change the material; any other stored value leaves the renderer as it is but
        // is still copied into ColorCounter below.
        if (ColorDB==0)
        {
            // Reading Renderer.materials gives a new array, so slot 0 is changed on the copy and
            // the whole array is assigned back on the next line.
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;
        }

        // Setting the shared preview index to the saved one makes the next LateUpdate paint the
        // same color and pick the Select button for it.
        ColorScripttScript.ColorCounter = ColorDB;
    }

    /// <summary>
    /// Runs the same restore as OnEnable, so a color that was only previewed or not bought is
    /// replaced by the saved one when the object turns off.
    /// </summary>
    private void OnDisable()
    {
        // Reads the key at the moment of disabling, so a value just written by
        // ColorSelectButton_Click is the one applied.
        int ColorDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "ColorDB");

        if (ColorDB == 0)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorDB == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;
        }

        ColorScripttScript.ColorCounter = ColorDB;
    }

    /// <summary>
    /// LateUpdate runs after every Update of the frame, so any change made to ColorCounter during
    /// Update calls in that same frame is painted and checked here.
    /// </summary>
    void LateUpdate()
    {
        // Called every frame, so the preview follows ColorCounter without any other method having
        // to repaint.
        ColorSelection();

        LockChecker();
    }

    /// <summary>
    /// Paints the previewed color and chooses Select or Buy; an index outside 0 to 7 leaves the
    /// material and both buttons unchanged.
    /// </summary>
    void ColorSelection()
    {
        // Index 0 is treated as free, so Select is shown without checking any unlock key.
        if (ColorScripttScript.ColorCounter == 0)
        {
            // Reads sharedMaterials, which does not create material instances, then assigns the
            // edited array through the materials setter.
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[0] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;

            ColorSelectButton.SetActive(true);
            ColorBuyButton.SetActive(false);

        }
        else if (ColorScripttScript.ColorCounter == 1)
        {
            mats = GetComponent<Renderer>().sharedMaterials;
            mats[0] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;
            // Example: with counter 2 and ColorCounter 1 the key is "Car2Color1"; a missing key
            // reads as 0 and counts as not bought.
            int UnlockDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter);
            // Only the exact value 1 counts as bought, and that value is the one
            // ColorBuyButton_Click writes.
            if (UnlockDB == 1)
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
            int UnlockDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter);
            if (UnlockDB == 1)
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
            int UnlockDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter);
            if (UnlockDB == 1)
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
            int UnlockDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter);
            if (UnlockDB == 1)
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
            int UnlockDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter);
            if (UnlockDB == 1)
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
            int UnlockDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter);
            if (UnlockDB == 1)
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
            int UnlockDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter);
            if (UnlockDB == 1)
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
    /// Buys the previewed color for a flat 1000 when its index is 1 to 7, storing the unlock flag
    /// and the reduced cash in PlayerPrefs.
    /// </summary>
    public void ColorBuyButton_Click()
    {
        if (ColorScripttScript.ColorCounter == 1)
        {
            // Cash lives only in PlayerPrefs under "CashDB" and reads as 0 if never set.
            int CashAmount = PlayerPrefs.GetInt("CashDB");

            // The check uses >=, so with exactly 1000 the purchase goes through and leaves 0; with
            // 800 it is refused and nothing is saved.
            if (CashAmount >= 1000)
            {
                // Writing 1 here is what makes ColorSelection and LockChecker treat this color as
                // bought from the next frame on.
                PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);

                // Example: 2500 cash becomes 1500 after one color is bought.
                int NewCashAmount = CashAmount - 1000;

                PlayerPrefs.SetInt("CashDB", NewCashAmount);

                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }

            else
            {
                // On refusal neither the unlock flag nor the cash is changed, and the buttons stay
                // as ColorSelection set them.
                NotEnoughCash.SetActive(true);
            }
            // The label is refreshed from the stored value in both outcomes, so it shows the new
            // total after a buy and the unchanged total after a refusal.
            CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
        }
    
        else if (ColorScripttScript.ColorCounter == 2)
        {
            int CashAmount = PlayerPrefs.GetInt("CashDB");

            if (CashAmount >= 1000)
            {
                PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);

                int NewCashAmount = CashAmount - 1000;

                PlayerPrefs.SetInt("CashDB", NewCashAmount);

                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }

            else
            {
                NotEnoughCash.SetActive(true);
            }
            CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
        }
        else if (ColorScripttScript.ColorCounter == 3)
        {
            int CashAmount = PlayerPrefs.GetInt("CashDB");

            if (CashAmount >= 1000)
            {
                PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);

                int NewCashAmount = CashAmount - 1000;

                PlayerPrefs.SetInt("CashDB", NewCashAmount);

                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }

            else
            {
                NotEnoughCash.SetActive(true);
            }
            CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
        }
        else if (ColorScripttScript.ColorCounter == 4)
        {
            int CashAmount = PlayerPrefs.GetInt("CashDB");

            if (CashAmount >= 1000)
            {
                PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);

                int NewCashAmount = CashAmount - 1000;

                PlayerPrefs.SetInt("CashDB", NewCashAmount);

                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }

            else
            {
                NotEnoughCash.SetActive(true);
            }
            CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
        }
        else if (ColorScripttScript.ColorCounter == 5)
        {
            int CashAmount = PlayerPrefs.GetInt("CashDB");

            if (CashAmount >= 1000)
            {
                PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);

                int NewCashAmount = CashAmount - 1000;

                PlayerPrefs.SetInt("CashDB", NewCashAmount);

                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }

            else
            {
                NotEnoughCash.SetActive(true);
            }
            CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
        }
        else if (ColorScripttScript.ColorCounter == 6)
        {
            int CashAmount = PlayerPrefs.GetInt("CashDB");

            if (CashAmount >= 1000)
            {
                PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);

                int NewCashAmount = CashAmount - 1000;

                PlayerPrefs.SetInt("CashDB", NewCashAmount);

                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }

            else
            {
                NotEnoughCash.SetActive(true);
            }
            CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
        }
        else if (ColorScripttScript.ColorCounter == 7)
        {
            int CashAmount = PlayerPrefs.GetInt("CashDB");

            if (CashAmount >= 1000)
            {
                PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "Color" + ColorScripttScript.ColorCounter, 1);

                int NewCashAmount = CashAmount - 1000;

                PlayerPrefs.SetInt("CashDB", NewCashAmount);

                ColorSelectButton.SetActive(true);
                ColorBuyButton.SetActive(false);
            }

            else
            {
                NotEnoughCash.SetActive(true);
            }
            CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
        }
        else
        {
            // Any other index, including the free index 0, shows NotEnoughCash without reading or
            // changing the cash; only the label is refreshed.
            NotEnoughCash.SetActive(true);
            CashText.text = PlayerPrefs.GetInt("CashDB").ToString();
        }

    }

    /// <summary>
    /// Saves the previewed index as the car's color, calls the menu's back handler and then paints
    /// the chosen material.
    /// </summary>
    public void ColorSelectButton_Click()
    {
        // Writes the index even outside 0 to 7; OnEnable then copies such a value into
        // ColorCounter without changing the material.
        PlayerPrefs.SetInt("Car" + MenuScriptScript.counter + "ColorDB", ColorScripttScript.ColorCounter);
        // The choice is saved before this call, so if the call disables this object, OnDisable
        // reads the new value and applies it.
        MenuScriptScript.Car_Upgrade_Back_Click();
        // Repaints with an instantiated materials array, the same way as OnEnable, after the back
        // handler has run.
        if (ColorScripttScript.ColorCounter == 0)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_1;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 1)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_2;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 2)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_3;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 3)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_4;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 4)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_5;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 5)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_6;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 6)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_7;
            gameObject.GetComponent<Renderer>().materials = mats;
        }
        else if (ColorScripttScript.ColorCounter == 7)
        {
            mats = GetComponent<Renderer>().materials;
            mats[0] = ColorMat_8;
            gameObject.GetComponent<Renderer>().materials = mats;
        }

        // Logs the saved index for checking in the Unity console.
        Debug.Log("ColorCounter:" + ColorScripttScript.ColorCounter);
    }

    /// <summary>
    /// Shows a lock on every color that has not been bought for the current car, checking all of
    /// them every frame.
    /// </summary>
    void LockChecker()
    {
        // Starts at 1 because color 0 is free; the number checked follows the Locks array, so 8
        // entries cover indices 1 to 7.
        for(int i = 1; i < Locks.Length; i++)
        {
            // Uses the same key format as ColorSelection and ColorBuyButton_Click, so a purchase
            // hides its lock on the next frame.
            int UnlockDB = PlayerPrefs.GetInt("Car" + MenuScriptScript.counter + "Color" + i);
            if (UnlockDB == 1)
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
