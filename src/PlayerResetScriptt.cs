/*
 * Tracks a player car's trigger and collision contacts and turns them into public flags and
 * counters that other code reads for checkpoints, falls and level outcomes. On enable it finds the
 * scene's UI controller, camera and nitro meter, hands the meter this car's flames object, and
 * hooks up the parachute button. In multiplayer only the owning client does this, and it also
 * broadcasts its saved colour by RPC. FixedUpdate swaps driver models by camera mode, glides the
 * car forward during a parachute descent, and turns the meter's boost flag into a forward push. A
 * finish trigger either freezes the car on city levels or settles a parachute landing as a success
 * or a failure.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PlayerResetScriptt : MonoBehaviour
{
    /// <summary>
    /// Assigned only when the multiplayer pref is 1, so it stays null in single player, and every
    /// use sits behind the same pref check.
    /// </summary>
    private PhotonView m_PhotonView;
    public NOSControllerzz NOSControllerzzScript;
    public BikeUIController BikeUIControllerScript;
    public RCC_CarControllerV3 RCC_CarControllerV3Script;
    public RCC_Camera RCC_CameraScriptt;
    /// <summary>
    /// These flags are only ever set true in this class, by fall triggers.
    /// </summary>
    public bool BikeFallBool, BikeFallStayBool;
    public int CheckpointCounter;
    public bool activeControl;
    public bool ParachuteBool;
    public bool CityLevelComplete;
    public bool InfiniteLevelFailedBool;
    public AudioClip btn_click;
    Rigidbody myRigidbody;
   

    public bool HeliDesBool;
    public GameObject Parachute_Car;
    public bool LandingFailedBool, ParachuteStartBool, LandingSuccessfullBool;
    public GameObject Driver,DrivingHands, Car_Ragdoll;
    /// <summary>
    /// Set by the parachute button; in single player it decides whether the complete trigger counts
    /// as a successful landing.
    /// </summary>
    bool ParachuteOpenBool;
    public GameObject carFlames;


    [Header("Color SET Scripts")]
    public CarMattGetterScript CarMattGetterScriptScript;
    public Rally1CarMattRGetterScript Rally1CarMattRGetterScriptScript;
    public OffRoadCarMattRGetterScript OffRoadCarMattRGetterScriptScript;

    /// <summary>
    /// Counts every collision entered, with any object, and is reset to 0 on Start and by the
    /// repair button.
    /// </summary>
    public int ColCounter;
    /// <summary>
    /// Each list remembers colliders already handled, so entering the same trigger again neither
    /// counts nor schedules anything twice.
    /// </summary>
    public List<GameObject> CheckpointColliders;
    public List<GameObject> StuntColliders;  
    private bool MulitplayerboolComplete = true;
    public ControlMode controlMode = ControlMode.simple;

    void Awake()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so without the pref the game runs the
        // single-player path.
        if (PlayerPrefs.GetInt("MultiPlyerGameDB") == 1)
        {
            m_PhotonView = GetComponent<PhotonView>();
        }
    }   //Awake

    void Start()
    {
        myRigidbody = transform.GetComponent<Rigidbody>();
        CityLevelComplete = false;
        ColCounter = 0;
    }
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("MultiPlyerGameDB") == 1)
        {
            // Only the owner's car binds the shared scene UI, camera and meter, so remote cars
            // can't take over the local player's controls.
            if (m_PhotonView.isMine)
            {
                BikeUIControllerScript = FindObjectOfType<BikeUIController>();
                BikeUIControllerScript.setTarget(gameObject.transform);
                RCC_CameraScriptt = FindObjectOfType<RCC_Camera>();
                NOSControllerzzScript = FindObjectOfType<NOSControllerzz>();
                NOSControllerzzScript.carFlames = carFlames;
                BikeUIControllerScript.ParachteOpenBtn.GetComponent<Button>().onClick.AddListener(() => Parachute_Click_Btn());
                 // PhotonTargets.All includes the sender, so the owner's own car is coloured by
                 // the same call.
                 Invoke("DelayPhotocall", 0.45f);
            }
        }
        else
        {            
            BikeUIControllerScript = FindObjectOfType<BikeUIController>();           
            RCC_CameraScriptt = FindObjectOfType<RCC_Camera>();
            NOSControllerzzScript = FindObjectOfType<NOSControllerzz>();
            NOSControllerzzScript.carFlames = carFlames;
            Invoke("DelayBtnAddd", 0.2f);
        }
    }

    void DelayPhotocall()
    {       
        // The key is built from the selected car index; for example BikeSelDB 3 reads
        // "Car3ColorDB".
        m_PhotonView.RPC("ChangeCarColour", PhotonTargets.All, PlayerPrefs.GetInt("Car" + PlayerPrefs.GetInt("BikeSelDB") + "ColorDB"));
    }
    void DelayBtnAddd()
    {
        BikeUIControllerScript.ParachteOpenBtn.GetComponent<Button>().onClick.AddListener(() => Parachute_Click_Btn());
    }
    void DelayUnfreeezeCll()
    {
        // Clears every constraint, undoing the FreezeAll that DelaySetCar applies.
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }

    public void CarDeformBtn_Click()
    {
        // Also zeroes the collision count, so the count restarts from the moment of the repair.
        RCC_CarControllerV3Script.repairNow = true;
        ColCounter = 0;
       
    }

    void FixedUpdate()
    {

        if (RCC_SceneManager.Instance.activePlayerCamera)
        {
            // A switch count of exactly 1 shows only the hands, and any other value shows the full
            // driver.
            if (RCC_SceneManager.Instance.activePlayerCamera.cameraSwitchCount == 1)
            {
                DrivingHands.SetActive(true);
                Driver.SetActive(false);
            }
            else
            {
                DrivingHands.SetActive(false);
                Driver.SetActive(true);
            }
        }

        if (ParachuteStartBool)
        {
            // Keeping only the yaw makes the Slerp ease pitch and roll toward level each step,
            // while Translate moves the car 4 units per second along its local forward axis.
            Quaternion rotationNoY = Quaternion.Euler(0f, gameObject.transform.eulerAngles.y, 0f);

                transform.rotation = Quaternion.Slerp(transform.localRotation, rotationNoY, Time.deltaTime * 2f);
                transform.Translate(Vector3.forward * Time.deltaTime * 4);
            

        }
        // NosBool is cleared here after one velocity change, so the boost adds its 28 units only
        // once. The drain timing, and the flames and blur, stay with the meter's own FillBool.
        if (NOSControllerzzScript != null)
        {
            if (NOSControllerzzScript.NosBool == true)
            {
                // VelocityChange ignores mass, so every car gets the same speed change whatever
                // its Rigidbody mass.
                gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * 28f, ForceMode.VelocityChange);
                NOSControllerzzScript.NosBool = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "checkpoint")
        {
            if (!CheckpointColliders.Contains(other.gameObject))
            {
                CheckpointColliders.Add(other.gameObject);
                CheckpointCounter++;
            }
        }
        if (other.gameObject.tag == "FinishCol")
        {
            if (!StuntColliders.Contains(other.gameObject))
            {
                StuntColliders.Add(other.gameObject);
                activeControl = false;
                // Two seconds later DelayParachuteBtnActive sets ParachuteStartBool, which starts
                // the glide in FixedUpdate.
                Invoke("DelayParachuteBtnActive", 2f);
            }
        }
        if (other.gameObject.tag == "BikeFall")
        {
            // In the scene at build index 27 a fall sets InfiniteLevelFailedBool instead of
            // BikeFallBool.
            if (SceneManager.GetActiveScene().buildIndex == 27)
            {
                InfiniteLevelFailedBool = true;
            }
            else
            {
                BikeFallBool = true;
            }
        }

        if (other.gameObject.tag == "CamTrig")
        {
            HeliDesBool = true;
            // Destroying the trigger makes it fire only once.
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "complete")
        {
           
            activeControl = false;
             // Build indices 17 to 21 inclusive take the city finish path, and every other scene
             // treats this trigger as a parachute landing.
             if (SceneManager.GetActiveScene().buildIndex >= 17 && SceneManager.GetActiveScene().buildIndex <= 21)
            {
                // The plain assignment replaces any earlier constraints, and the two |= lines add
                // to it, so only vertical position stays free.
                myRigidbody.constraints = RigidbodyConstraints.FreezePositionX;
                myRigidbody.constraints |= RigidbodyConstraints.FreezePositionZ;
                myRigidbody.constraints |= RigidbodyConstraints.FreezeRotation;
                // A remote copy has no camera bound, and shows no fireworks.
                if (RCC_CameraScriptt != null) RCC_CameraScriptt.FireworksGmobject.SetActive(true);
                if (PlayerPrefs.GetInt("MultiPlyerGameDB") == 1)
                {
                    if (m_PhotonView.isMine) {
                        // Lel opens the level-failed panel on every other client, so the first car
                        // to finish ends the level for the rest.
                        m_PhotonView.RPC("Lel", PhotonTargets.Others);
                        CityLevelComplete = true;
                    }
                }
                else
                {
                    CityLevelComplete = true;
                }
            }
            else
             {
                 
                        // In multiplayer the owner lands successfully whether or not the parachute
                        // was opened, and remote copies take neither branch.
                        if (PlayerPrefs.GetInt("MultiPlyerGameDB") == 1)
                        {
                            if (m_PhotonView.isMine)
                            {
                                LandingSuccessfullBool = true;
                                Parachute_Car.SetActive(false);
                                myRigidbody.angularDrag = 0.05f;
                                // The car is frozen in place two seconds after touchdown.
                                Invoke("DelaySetCar", 2f);
                                RCC_CameraScriptt.FireworksGmobject.SetActive(true);
                                 m_PhotonView.RPC("Lel", PhotonTargets.Others);
                            }
                        }
                        else
                        {
                    if(ParachuteOpenBool == true)
                    {
                        LandingSuccessfullBool = true;
                        Parachute_Car.SetActive(false);
                        myRigidbody.angularDrag = 0.05f;
                        Invoke("DelaySetCar", 2f);
                        RCC_CameraScriptt.FireworksGmobject.SetActive(true);
                    }
                    else
                    {
                        LandingFailedBool = true;
                        Debug.Log("Failed");
                        BikeUIControllerScript.ParachteOpenBtnObjj.SetActive(false);
                        Parachute_Car.SetActive(false);
                        Car_Ragdoll.SetActive(true);
                        // The ragdoll is unparented before this object is destroyed 0.3 s later,
                        // so it survives that destruction.
                        Car_Ragdoll.transform.SetParent(null);
                        Destroy(gameObject, 0.3f);
                    }
                           
                           
                        }
                     
            }
        }


        if (other.gameObject.tag == "failed")
        {
            activeControl = false;
            // A remote copy has no UI bound, and leaves this player's button alone.
            if (BikeUIControllerScript != null) BikeUIControllerScript.ParachteOpenBtnObjj.SetActive(false);
            LandingFailedBool = true;
        }
    }//Trigger

    void OnCollisionEnter(Collision collision)
    {
        ColCounter++;
    }

    void DelaySetCar()
    {
        myRigidbody.constraints = RigidbodyConstraints.FreezeAll;
    }

    void DelayParachuteBtnActive()
    {
        ParachuteStartBool = true;
        ParachuteBool = true;
    }

    public void Parachute_Click_Btn()
    {//camera tutorial here
        // The tutorial panel shows only while the pref is 0, and the pref is then set to 1, so it
        // appears once.
        if (PlayerPrefs.GetInt("CameraTutDB") == 0)
        {
            BikeUIControllerScript.Camera360TutPanel.SetActive(true);
            PlayerPrefs.SetInt("CameraTutDB", 1);
        }
        ParachuteOpenBool = true;
        // The camera pulls back and up, and the drag of 0.5 slows the fall while the parachute is
        // out.
        RCC_CameraScriptt.TPSDistance = 15.1f;
        RCC_CameraScriptt.TPSHeight = 7.8f;
        Parachute_Car.SetActive(true);
        myRigidbody.drag = 0.5f;
        BikeUIControllerScript.ParachteOpenBtnObjj.SetActive(false);
    }

    [PunRPC]
    void Lel()
    {
        // This runs on receiving clients, and the UI is looked up again because a remote car's
        // reference can be null.
        BikeUIControllerScript = FindObjectOfType<BikeUIController>();
        BikeUIControllerScript.LevelFailedPanel.SetActive(true);
    }
    [PunRPC]
    void ChangeCarColour(int CarColor)
    {
        // Only the first assigned setter is used, checked in this order.
        if (CarMattGetterScriptScript != null)
        {
            CarMattGetterScriptScript.SetColor(CarColor);
        }
        else if (Rally1CarMattRGetterScriptScript != null)
        {
            Rally1CarMattRGetterScriptScript.SetColor(CarColor);
        }
        else if (OffRoadCarMattRGetterScriptScript != null)
        {
            OffRoadCarMattRGetterScriptScript.SetColor(CarColor);
        }
    }
    void OnDisable()
    {
        // Cancels the delayed calls that enable and trigger handling may have scheduled.
        if (IsInvoking("DelaySetCar"))
        {
            CancelInvoke("DelaySetCar");
        }

        if (IsInvoking("DelayPhotocall"))
        {
            CancelInvoke("DelayPhotocall");
        }
        if (IsInvoking("DelayBtnAddd"))
        {
            CancelInvoke("DelayBtnAddd");
        }
        if (IsInvoking("DelayParachuteBtnActive"))
        {
            CancelInvoke("DelayParachuteBtnActive");
        }
    }
}
