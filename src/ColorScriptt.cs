/*
 * Holds the colour index 0..7 that the car colour screen is previewing and enlarges the matching
 * colour button. Each of the eight click handlers sets ColorCounter to its button number minus
 * one, and every frame Update rescales the buttons so only the one at ColorCounter is at 1.2 and
 * the rest are at 1. CarRallyMatChangeScript2 reads the same field to choose the material and
 * overwrites it with the saved colour when it is enabled or disabled.
 */
using UnityEngine;

public class ColorScriptt : MonoBehaviour
{

    public MenuScript MenuScriptScript;

    /// <summary>
    /// Public so CarRallyMatChangeScript2 can read and set it; values 0..7 match
    /// ColorButton_1..ColorButton_8 here and ColorMat_1..ColorMat_8 in that class.
    /// </summary>
    public int ColorCounter;

    /// <summary>
    /// Eight button objects in index order; ColorButton_k stands for ColorCounter k-1.
    /// </summary>
    public GameObject ColorButton_1;
    public GameObject ColorButton_2;
    public GameObject ColorButton_3;
    public GameObject ColorButton_4;
    public GameObject ColorButton_5;
    public GameObject ColorButton_6;
    public GameObject ColorButton_7;
    public GameObject ColorButton_8;

    void OnEnable()
    {
    }
    // Update is called once per frame

    void Update()
    {
        // Each block resets all eight scales, not just the selected one, so the button enlarged
        // last frame shrinks back when the index changes. The blocks are separate ifs, but at most
        // one can match. With ColorCounter outside 0..7 no block runs and every button keeps its
        // last scale.
        if (ColorCounter == 0)
        {
            // Example: ColorCounter 0 enlarges ColorButton_1 to 1.2 on all three axes and sets the
            // other seven to 1.
            ColorButton_1.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            ColorButton_2.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_3.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_4.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_5.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_6.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_7.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_8.transform.localScale = new Vector3(1f, 1f, 1f);



        }

        if (ColorCounter == 1)
        {
            ColorButton_1.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_2.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            ColorButton_3.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_4.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_5.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_6.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_7.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_8.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        if (ColorCounter == 2)
        {
            ColorButton_1.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_2.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_3.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            ColorButton_4.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_5.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_6.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_7.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_8.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        if (ColorCounter == 3)
        {
            ColorButton_1.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_2.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_3.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_4.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            ColorButton_5.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_6.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_7.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_8.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        if (ColorCounter == 4)
        {
            ColorButton_1.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_2.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_3.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_4.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_5.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            ColorButton_6.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_7.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_8.transform.localScale = new Vector3(1f, 1f, 1f);

        }

        if (ColorCounter == 5)
        {
            ColorButton_1.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_2.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_3.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_4.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_5.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_6.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            ColorButton_7.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_8.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        if (ColorCounter == 6)
        {
            ColorButton_1.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_2.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_3.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_4.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_5.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_6.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_7.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            ColorButton_8.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        if (ColorCounter == 7)
        {
            ColorButton_1.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_2.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_3.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_4.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_5.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_6.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_7.transform.localScale = new Vector3(1f, 1f, 1f);
            ColorButton_8.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        }

    }

    /// <summary>
    /// Handlers are offset by one, so Color_Click_1 selects index 0 and Color_Click_8 selects index
    /// 7. Only the field changes here; the rescaling and the material preview happen later, in
    /// Update here and in LateUpdate of CarRallyMatChangeScript2.
    /// </summary>
    public void Color_Click_1()
    {
        ColorCounter = 0;
    }

    /// <summary>
    /// Index 1; like every non-zero index, the other class shows it with the buy button until its
    /// ownership key is 1.
    /// </summary>
    public void Color_Click_2()
    {
        ColorCounter = 1;
    }

    public void Color_Click_3()
    {
        ColorCounter = 2;
    }

    public void Color_Click_4()
    {
        ColorCounter = 3;
    }

    public void Color_Click_5()
    {
        ColorCounter = 4;
    }

    public void Color_Click_6()
    {
        ColorCounter = 5;
    }

    public void Color_Click_7()
    {
        ColorCounter = 6;
    }

    /// <summary>
    /// Index 7 is the highest value any handler sets and the last one that Update and the other
    /// class handle.
    /// </summary>
    public void Color_Click_8()
    {
        ColorCounter = 7;
    }

}
