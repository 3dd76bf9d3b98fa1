using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Nitro meter shown by an image fill amount. A boost is allowed only when the fill is full, then
/// drains at 0.15 per second, with the flames and blur on, and refills at 0.1 per second.
/// </summary>
public class NOSControllerzz : MonoBehaviour
{

    public GameObject carFlames;
    public GameObject SpeedBlurr;
    public Image NosImage;
    public bool NosBool;
    bool FillBool;

    private void Start()
    {
        Invoke("Initialise", 1.5f);
    }
    private void Initialise()
    {
        Invoke("InitialiseNos", 0.5f);
    }
    private void InitialiseNos()
    {
        SpeedBlurr.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (FillBool)
        {
            carFlames.SetActive(true);
            SpeedBlurr.SetActive(true);
        }
        if (FillBool)
        {
            // Drain from full takes about 6.7 seconds. Reaching zero ends the boost and hides the
            // flames and blur.
            NosImage.fillAmount -= 0.15f * Time.deltaTime;
            if (NosImage.fillAmount <= 0)
            {
               
                FillBool = false;
                NosBool = false;
                SpeedBlurr.SetActive(false);
                carFlames.SetActive(false);
            }
        }
        else
        {
            if (NosImage.fillAmount <= 1f)
            {
                // Refill from empty takes 10 seconds. The fill may overshoot 1 for one frame, and
                // the else branch clamps it back.
                NosImage.fillAmount += 0.1f * Time.deltaTime;
            }
            else
            {
                NosImage.fillAmount = 1f;
            }
        }
    }

    public void NOSbtn_Clickk()
    {
        // Resets the time scale so a boost pressed while paused still plays.
        Time.timeScale = 1;
        if ((FillBool == false) && (NosImage.fillAmount >= 1f))
        {
            NosBool = true;
            FillBool = true;
        }
    }
}
