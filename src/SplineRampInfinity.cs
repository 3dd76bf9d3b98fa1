/*
 * Moves a player Rigidbody through trigger zones told apart by tag. Entering a ramp points this
 * object's spline controller at that ramp's spline. The exit tags detach it, level the rotation to
 * yaw only, and release constraints while pushing the body forward. A side flip spins the object
 * in FixedUpdate for 2.5 seconds, then eases it toward the saved rotation for one more second.
 * Delayed steps run through Invoke by method-name string, so renaming those methods silently stops
 * them; OnDisable cancels the pending ones.
 */
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;

public class SplineRampInfinity : MonoBehaviour {

    public SplineController SplineControllerScript;
    public CurvySpline CurvySplineScript;

    public RCC_Camera RCC_CameraScriptt;

    /// <summary>
    /// InstantBool gates road spawning and starts true, so the first NxtRoadPrefab trigger spawns a
    /// piece.
    /// </summary>
    private bool InstantBool = true, InAirShortBool;

    public Rigidbody Player;

    public GameObject PlayerObj;

    private bool resetCarBool, Pushbool;
    public InfinteTrackGeneratorzz InfinteTrackGeneratorzzScript;
    public BikeUIController BikeUIControllerScriptt;

    public SplineController PlaneSplineScript;
    /// <summary>
    /// Runs on every enable. It needs a SplineController and a Rigidbody on this object, and a
    /// camera, track generator and UI controller somewhere in the scene.
    /// </summary>
    private void OnEnable()
    {
        SplineControllerScript = GetComponent<SplineController>();
        RCC_CameraScriptt = FindObjectOfType<RCC_Camera>();
        Player = GetComponent<Rigidbody>();
        PlayerObj = this.gameObject;

        InfinteTrackGeneratorzzScript = FindObjectOfType<InfinteTrackGeneratorzz>();
        BikeUIControllerScriptt = FindObjectOfType<BikeUIController>();
        SplineControllerScript.Position = 0;
    }

    private void FixedUpdate()
    {
        if (InAirShortBool == true)
        {
            // Spins about the local up axis at 400 degrees per second while the side flip lasts.
            // With a 0.02 s physics step that is 8 degrees per step.
            this.transform.Rotate(Vector3.up * 400f * Time.deltaTime);
        }
        if (resetCarBool == true)
        {
            // For one second after a side flip, eases toward newRotation. Pushbool adds a single 5
            // units/s forward push and then clears itself.
            transform.rotation = Quaternion.Slerp(transform.localRotation, newRotation, Time.deltaTime * 40);
            if (Pushbool == true)
            {
                PlayerObj.GetComponent<Rigidbody>().AddForce(PlayerObj.transform.forward * 5, ForceMode.VelocityChange);
                Pushbool = false;
            }
        }
    }
    /// <summary>
    /// Runs 2.5 s after a side flip. It ends the spin, restores camera damping, drops all
    /// constraints, and opens the reset window that DelayResetCar closes one second later.
    /// </summary>
    void DelayInAirShortBoolFalses()
    {
        RCC_CameraScriptt.TPSRotationDamping = 3;
        Player.drag = 0.05f;
        resetCarBool = true;
        Player.constraints = RigidbodyConstraints.None;
        Invoke("DelayResetCar", 1f);
        InAirShortBool = false;

    }
    void DelayResetCar()
    {
        resetCarBool = false;
    }
    void DelayResetCaraaa()
    {
        Player.constraints = RigidbodyConstraints.None;
    }

    /// <summary>
    /// Target rotation carried from a trigger to FixedUpdate. Exits keep only yaw, while the side
    /// flip keeps both yaw and roll.
    /// </summary>
    Quaternion newRotation;

    private void OnTriggerEnter(Collider other)
    {


        // Freezes pitch and roll so the body only yaws while on the ramp. The trigger object must
        // carry a CurvySpline.
        if (other.gameObject.tag == "SplineRampIn")
        {
            Player.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
            Player.angularDrag = 0.5f;
            CurvySplineScript = other.gameObject.GetComponent<CurvySpline>();
            SplineControllerScript.Spline = CurvySplineScript;
        }
        if (other.gameObject.tag == "SplineRampOut")
        {
            newRotation = Quaternion.Euler(0, PlayerObj.transform.eulerAngles.y, 0);
            this.gameObject.transform.rotation = Quaternion.Slerp(transform.localRotation, newRotation, Time.deltaTime * 40);

            // Holds height for 0.1 s until DelaySetCar releases the body and pushes it forward at
            // 25 units/s.
            Player.constraints = RigidbodyConstraints.FreezePositionY;
            Invoke("DelaySetCar", 0.1f);

            SplineControllerScript.Position = 0;
            SplineControllerScript.Spline = null;
        }

        if (other.gameObject.tag == "SplineRampOut1")
        {
            newRotation = Quaternion.Euler(0, PlayerObj.transform.eulerAngles.y, 0);
            this.gameObject.transform.rotation = Quaternion.Slerp(transform.localRotation, newRotation, Time.deltaTime * 40);

            // This exit releases the body at once and pushes at 20 units/s, without waiting for
            // DelaySetCar.
            Player.constraints = RigidbodyConstraints.None;
            Player.angularDrag = 0.05f;

            PlayerObj.GetComponent<Rigidbody>().AddForce(PlayerObj.transform.forward * 20, ForceMode.VelocityChange);

            SplineControllerScript.Position = 0;
            SplineControllerScript.Spline = null;
        }
        if (other.gameObject.tag == "SplineRampOutRamp")
        {
            newRotation = Quaternion.Euler(0, PlayerObj.transform.eulerAngles.y, 0);
            this.gameObject.transform.rotation = Quaternion.Slerp(transform.localRotation, newRotation, Time.deltaTime * 40);


            Player.constraints = RigidbodyConstraints.FreezeRotation;
            Invoke("DelaySetCar", 0.1f);

            SplineControllerScript.Position = 0;
            SplineControllerScript.Spline = null;
        }
        if (other.gameObject.tag == "SideFlip")
        {
            Pushbool = true;

            newRotation = Quaternion.Euler(0, PlayerObj.transform.eulerAngles.y, PlayerObj.transform.eulerAngles.z);

            RCC_CameraScriptt.TPSRotationDamping = 0f;
            Player.constraints = RigidbodyConstraints.FreezeRotation;
            InAirShortBool = true;
            Invoke("DelayInAirShortBoolFalses", 2.5f);
        }

        // Each score trigger adds 10 and is then deactivated, so it stops firing.
        if (other.gameObject.tag == "StuntScore")
        {

            Debug.LogError("StuntScore");
            BikeUIControllerScriptt.Score = BikeUIControllerScriptt.Score + 10;
            if (BikeUIControllerScriptt.GamePlayScoreGivenobjj != null)
            {
                BikeUIControllerScriptt.GamePlayScoreGivenobjj.SetActive(true);
            }
            other.gameObject.SetActive(false);
        }

        if (other.gameObject.tag == "SplinePlane")
        {

            PlaneSplineScript = other.gameObject.GetComponentInChildren<SplineController>();
            PlaneSplineScript.Position = 0;
            PlaneSplineScript.Play();
        }

        if (other.gameObject.tag == "NxtRoadPrefab")
        {
            // Spawns one road piece and closes the gate for 2 s. Any NxtRoadPrefab triggers hit in
            // that window are neither spawned from nor destroyed.
            if (InstantBool == true)
            {
                InfinteTrackGeneratorzzScript.NextRoadIns();
                Destroy(other.gameObject);
                Invoke("DelayBoolCall", 2f);
                InstantBool = false;
            }

        }
    }

    void DelayBoolCall()
    {
        InstantBool = true;
    }
    void DelaySetCar()
    {
        Player.constraints = RigidbodyConstraints.None;
        Player.angularDrag = 0.05f;

        PlayerObj.GetComponent<Rigidbody>().AddForce(PlayerObj.transform.forward * 25, ForceMode.VelocityChange);

    }

    /// <summary>
    /// Cancels the pending delayed calls so none of them fire after the component is disabled.
    /// </summary>
    private void OnDisable()
    {
        if (IsInvoking("DelayInAirShortBoolFalses"))
        {
            CancelInvoke("DelayInAirShortBoolFalses");
        }
        if (IsInvoking("DelayResetCar"))
        {
            CancelInvoke("DelayResetCar");
        }
        if (IsInvoking("DelaySetCar"))
        {
            CancelInvoke("DelaySetCar");
        }
        if (IsInvoking("DelayBoolCall"))
        {
            CancelInvoke("DelayBoolCall");
            // The cancelled call would have reopened the road piece gate, so it opens now.
            InstantBool = true;
        }
    }



}
