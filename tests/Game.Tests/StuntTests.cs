/*
 * Plays a stunt-course car through triggers, buttons and timed frames, asserting the timers,
 * physics constraints, velocities and HUD states each event leads to. CourseScene builds the HUD,
 * camera, nitro controller, road generator and player car with its reset and ramp scripts, each
 * activated only after its fields are wired. Enter adds a BoxCollider to a tagged object and hands
 * it to the car's OnTriggerEnter, so the tag decides which branch runs. Time moves only through
 * Run and PlayerLoop.Step, so the asserts place each timer between two known times.
 */
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The player car on a stunt course, with the HUD, camera, nitro meter and road generator it finds.</summary>
public abstract class CourseScene : SceneTest
{
    /// <summary>
    /// Set by Course and read by the tests; every test calls Course before touching them.
    /// </summary>
    protected BikeUIController hud;
    protected RCC_Camera cam;
    protected NOSControllerzz nos;
    protected InfinteTrackGeneratorzz track;
    protected GameObject car;
    protected Rigidbody body;
    protected PlayerResetScriptt player;
    protected SplineRampInfinity ramps;

    /// <summary>
    /// multiplayer adds a PhotonView whose isMine is mine; without it the car has no PhotonView at
    /// all.
    /// </summary>
    protected void Course(bool multiplayer = false, bool mine = true)
    {
        GameObject hudObject = Inactive("HUD");
        hud = hudObject.AddComponent<BikeUIController>();
        // The parachute button carries a real Button so a test can raise its onClick.
        hud.ParachteOpenBtn = new GameObject("ParachuteButton");
        hud.ParachteOpenBtn.AddComponent<Button>();
        hud.ParachteOpenBtnObjj = new GameObject("ParachuteButtonObject");
        hud.Camera360TutPanel = Inactive("Camera360Tut");
        hud.LevelFailedPanel = Inactive("LevelFailed");
        hud.GamePlayScoreGivenobjj = Inactive("ScoreGiven");
        hudObject.SetActive(true);

        cam = new GameObject("Camera").AddComponent<RCC_Camera>();
        cam.FireworksGmobject = Inactive("Fireworks");

        GameObject nosObject = Inactive("Nitro");
        nos = nosObject.AddComponent<NOSControllerzz>();
        nos.SpeedBlurr = new GameObject("SpeedBlur");
        nos.NosImage = new GameObject("NosMeter").AddComponent<Image>();
        nosObject.SetActive(true);

        GameObject road = Inactive("Road");
        // The road goes through PlayerLoop.Prefab before serving as the generator's only road
        // prefab; its spawned copies are named Road(Clone) in the road test.
        PlayerLoop.Prefab(road);
        GameObject trackObject = Inactive("Track");
        track = trackObject.AddComponent<InfinteTrackGeneratorzz>();
        track.RoadPrefabs = new[] { road };
        track.LastRoad = new GameObject("FirstRoad").transform;
        // Each new piece is placed RoadLength further along z: 50, 100 and 150 in the road test.
        track.RoadLength = 50f;
        trackObject.SetActive(true);

        car = Inactive("PlayerCar");
        body = car.AddComponent<Rigidbody>();
        if (multiplayer) car.AddComponent<PhotonView>().isMine = mine;
        RCC_CarControllerV3 controller = car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<SplineController>();
        player = car.AddComponent<PlayerResetScriptt>();
        player.RCC_CarControllerV3Script = controller;
        player.CheckpointColliders = new System.Collections.Generic.List<GameObject>();
        player.StuntColliders = new System.Collections.Generic.List<GameObject>();
        player.Parachute_Car = Inactive("Parachute");
        player.Driver = new GameObject("Driver");
        player.DrivingHands = Inactive("Hands");
        player.carFlames = Inactive("Flames");
        player.Car_Ragdoll = Inactive("Ragdoll");
        // The ragdoll starts as a child of the car; the crash test checks it is detached before
        // the car is destroyed.
        player.Car_Ragdoll.transform.SetParent(car.transform);
        ramps = car.AddComponent<SplineRampInfinity>();
        car.SetActive(true);
    }

    protected void Enter(string tag) { Enter(Tagged(tag)); }
    /// <summary>
    /// Each call adds a fresh BoxCollider, so entering one object twice sends two colliders of the
    /// same object; the checkpoint count shows repeats are told apart by object.
    /// </summary>
    protected void Enter(GameObject trigger) { car.SendMessage("OnTriggerEnter", trigger.AddComponent<BoxCollider>()); }
}

public class StuntTests : CourseScene
{
    [Fact]
    public void Nitro_FullMeterBoostsOnceDrainsAndRefills()
    {
        // The speed blur shows for the first 2 s and goes off between 1.9 and 2.1 s, while the
        // meter starts full.
        Course();
        Run(1.9f);
        Assert.True(nos.SpeedBlurr.activeSelf);
        Run(0.2f);
        Assert.False(nos.SpeedBlurr.activeSelf);
        Assert.Same(player.carFlames, nos.carFlames);
        Assert.Equal(1f, nos.NosImage.fillAmount);

        // A press on a full meter lights the flames and blur and sets the velocity straight to 28
        // along z.
        nos.NOSbtn_Clickk();
        PlayerLoop.Step(0.02f);
        Assert.True(player.carFlames.activeSelf && nos.SpeedBlurr.activeSelf);
        Assert.Equal(new Vector3(0f, 0f, 28f), body.velocity);
        Run(1f);
        // The meter drains 0.15 per second: one step plus 1 s is 1.02 s, so 1 - 0.153 = 0.847.
        Assert.Equal(1f - 0.15f * 1.02f, nos.NosImage.fillAmount, 3);
        // A second press during the boost leaves the velocity at 28.
        nos.NOSbtn_Clickk();
        Run(0.1f);
        Assert.Equal(new Vector3(0f, 0f, 28f), body.velocity);

        while (player.carFlames.activeSelf) PlayerLoop.Step(0.02f);
        // The boost ends when the meter is empty, at 2.1 + 1 / 0.15 ≈ 8.77 s, and the blur goes
        // off with it.
        Assert.Equal(0f, nos.NosImage.fillAmount);
        Assert.False(nos.SpeedBlurr.activeSelf);
        Assert.Equal(2.1f + 1f / 0.15f, Time.time, 1);
        Run(5f);
        // The meter refills about 0.1 per second, so 5 s gives 0.5; a press at half meter does not
        // boost, and about 10 s in all brings it back to 1.
        Assert.Equal(0.5f, nos.NosImage.fillAmount, 1);
        nos.NOSbtn_Clickk();
        Assert.False(nos.NosBool);
        Run(5.1f);
        Assert.Equal(1f, nos.NosImage.fillAmount);
    }

    [Fact]
    public void CourseTriggers_CheckpointsFallsFailureHeliCameraCollisionsAndViews()
    {
        Course();
        GameObject checkpoint = Tagged("checkpoint");
        // The same checkpoint entered twice counts once; a second checkpoint makes 2.
        Enter(checkpoint);
        Enter(checkpoint);
        Enter("checkpoint");
        Assert.Equal(2, player.CheckpointCounter);

        Enter("BikeFall");
        Assert.True(player.BikeFallBool);
        Assert.False(player.InfiniteLevelFailedBool);
        // A fall fails the infinite run only in scene 27; elsewhere it just sets BikeFallBool.
        SceneManager.LoadScene(27);
        Enter("BikeFall");
        Assert.True(player.InfiniteLevelFailedBool);

        GameObject heli = Tagged("CamTrig");
        // The heli camera trigger sets HeliDesBool and is destroyed, which Unity's overloaded ==
        // reports as null after the frame.
        Enter(heli);
        PlayerLoop.Step(0.02f);
        Assert.True(player.HeliDesBool);
        Assert.True(heli == null);

        // A failed landing takes away control and hides the parachute button.
        Enter("failed");
        Assert.True(player.LandingFailedBool);
        Assert.False(player.activeControl);
        Assert.False(hud.ParachteOpenBtnObjj.activeSelf);

        // Each collision is counted; the deform button zeroes the count and asks the car
        // controller to repair.
        car.SendMessage("OnCollisionEnter", new Collision());
        car.SendMessage("OnCollisionEnter", new Collision());
        Assert.Equal(2, player.ColCounter);
        player.CarDeformBtn_Click();
        Assert.Equal(0, player.ColCounter);
        Assert.True(player.RCC_CarControllerV3Script.repairNow);

        // Camera switch count 1 shows the hands and hides the driver; 2 does the reverse.
        cam.cameraSwitchCount = 1;
        PlayerLoop.Step(0.02f);
        Assert.True(player.DrivingHands.activeSelf && !player.Driver.activeSelf);
        cam.cameraSwitchCount = 2;
        PlayerLoop.Step(0.02f);
        Assert.True(player.Driver.activeSelf && !player.DrivingHands.activeSelf);
    }

    [Fact]
    public void Finish_ParachuteGlideOpenAndLandingSuccess()
    {
        Course();
        // The tilted start lets the glide show that pitch and roll are levelled to 0.
        car.transform.rotation = Quaternion.Euler(20f, 90f, 10f);
        Run(0.3f);
        player.activeControl = true;
        GameObject finish = Tagged("FinishCol");
        // Entering the finish twice takes away control; the parachute starts between 1.9 and 2.1 s
        // later.
        Enter(finish);
        Enter(finish);
        Assert.False(player.activeControl);
        Run(1.9f);
        Assert.False(player.ParachuteStartBool);
        Run(0.2f);
        Assert.True(player.ParachuteStartBool && player.ParachuteBool);
        Vector3 start = car.transform.position;
        Run(3f);
        Assert.Equal(0f, car.transform.eulerAngles.x, 1);
        Assert.Equal(0f, car.transform.eulerAngles.z, 1);
        // Over 3 s of glide the car covers about 12 units, about 4 per second.
        Assert.Equal(12f, (car.transform.position - start).magnitude, 0);

        // Opening the parachute shows the camera tutorial, records CameraTutDB = 1, moves the
        // camera to 15.1 back and 7.8 up and sets drag to 0.5.
        hud.ParachteOpenBtn.GetComponent<Button>().onClick.Invoke();
        Assert.True(hud.Camera360TutPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CameraTutDB"));
        Assert.Equal(15.1f, cam.TPSDistance);
        Assert.Equal(7.8f, cam.TPSHeight);
        Assert.Equal(0.5f, body.drag);
        Assert.True(player.Parachute_Car.activeSelf);
        Assert.False(hud.ParachteOpenBtnObjj.activeSelf);
        hud.Camera360TutPanel.SetActive(false);
        // With CameraTutDB already 1, the same handler does not reopen the tutorial.
        player.Parachute_Click_Btn();
        Assert.False(hud.Camera360TutPanel.activeSelf);

        // Landing under the parachute counts as success, starts the fireworks, hides the parachute
        // and freezes the body fully after 2 s.
        Enter("complete");
        Assert.True(player.LandingSuccessfullBool);
        Assert.True(cam.FireworksGmobject.activeSelf);
        Assert.False(player.Parachute_Car.activeSelf);
        Run(1.9f);
        Assert.NotEqual(RigidbodyConstraints.FreezeAll, body.constraints);
        Run(0.2f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
    }

    [Fact]
    public void CompleteWithoutParachute_RagdollOutAndCarDestroyed()
    {
        Course();
        Run(0.1f);
        // Completing without the parachute fails the landing and throws out the ragdoll, detached
        // from the car so it outlives it.
        Enter("complete");
        Assert.True(player.LandingFailedBool);
        Assert.True(player.Car_Ragdoll.activeInHierarchy);
        Assert.Null(player.Car_Ragdoll.transform.parent);
        // The car is destroyed between 0.2 and 0.4 s after the landing.
        Run(0.2f);
        Assert.True(car != null);
        Run(0.2f);
        Assert.True(car == null);
        Assert.True(player.Car_Ragdoll != null);
    }

    [Fact]
    public void CompleteInACityLevel_FreezesXZAndRotationWithFireworks()
    {
        Course();
        // Scene 19 counts as a city level: completion leaves Y free but locks X, Z and rotation,
        // and sets neither landing flag.
        SceneManager.LoadScene(19);
        Run(0.1f);
        Enter("complete");
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation, body.constraints);
        Assert.True(cam.FireworksGmobject.activeSelf);
        Assert.True(player.CityLevelComplete);
        Assert.False(player.LandingFailedBool || player.LandingSuccessfullBool);
    }

    [Fact]
    public void SplineRamps_InAndTheThreeWaysOut()
    {
        Course();
        SplineController controller = car.GetComponent<SplineController>();
        GameObject ramp = Tagged("SplineRampIn");
        CurvySpline spline = ramp.AddComponent<CurvySpline>();
        // Entering a ramp hands its CurvySpline to the car's SplineController and locks pitch and
        // roll.
        Enter(ramp);
        Assert.Same(spline, controller.Spline);
        Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, body.constraints);

        controller.Position = 0.7f;
        // The plain exit clears the spline and rewinds Position, holds Y, then frees the body with
        // 25 along z after about 0.12 s.
        Enter("SplineRampOut");
        Assert.Null(controller.Spline);
        Assert.Equal(0f, controller.Position);
        Assert.Equal(RigidbodyConstraints.FreezePositionY, body.constraints);
        Run(0.12f);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.Equal(25f, body.velocity.z, 3);

        body.velocity = Vector3.zero;
        Enter(ramp);
        // Exit 1 frees the body at once with 20 along z.
        Enter("SplineRampOut1");
        Assert.Null(controller.Spline);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.Equal(20f, body.velocity.z, 3);

        body.velocity = Vector3.zero;
        Enter(ramp);
        // The ramp exit locks rotation with no forward speed, then after the same delay gives 25
        // along z.
        Enter("SplineRampOutRamp");
        Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
        Assert.Equal(0f, body.velocity.z);
        Run(0.12f);
        Assert.Equal(25f, body.velocity.z, 3);
    }

    [Fact]
    public void SideFlip_SpinsThenRecoversUprightWithOnePush()
    {
        Course();
        Run(0.1f);
        // A side flip zeroes camera rotation damping and turns the car 8 degrees per 0.02 s step,
        // 400 degrees a second.
        Enter("SideFlip");
        Assert.Equal(0f, cam.TPSRotationDamping);
        PlayerLoop.Step(0.02f);
        Assert.Equal(8f, car.transform.eulerAngles.y, 2);
        // The spin lasts 2.5 s from the trigger: at 2.46 s rotation is still frozen, at 2.56 s
        // damping is back to 3 and constraints are cleared.
        Run(2.44f);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
        Run(0.1f);
        Assert.Equal(3f, cam.TPSRotationDamping);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        // Within a second of release the car is set exactly upright and pushed to a speed of 5.
        Run(1f);
        Assert.True(Quaternion.identity == car.transform.rotation, car.transform.eulerAngles.ToString());
        Assert.Equal(5f, body.velocity.magnitude, 3);

        // A second flip 2 s after the first spin's end spins its full 2.5 s, then leaves the heading alone.
        Run(1f);
        Enter("SideFlip");
        Run(2.4f);
        Assert.Equal(0f, cam.TPSRotationDamping);
        Run(0.2f);
        Assert.Equal(3f, cam.TPSRotationDamping);
        Run(1.5f);
        car.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        PlayerLoop.Step(0.02f);
        Assert.Equal(90f, car.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void StuntScorePlaneAndNextRoad()
    {
        Course();
        GameObject stunt = Tagged("StuntScore");
        // A stunt trigger adds 10 to the score, shows the score popup and hides itself.
        Enter(stunt);
        Assert.Equal(10, hud.Score);
        Assert.True(hud.GamePlayScoreGivenobjj.activeSelf);
        Assert.False(stunt.activeSelf);

        GameObject plane = Tagged("SplinePlane");
        SplineController planeController = new GameObject("Plane").AddComponent<SplineController>();
        planeController.transform.SetParent(plane.transform);
        planeController.Position = 0.4f;
        // A spline plane trigger rewinds the SplineController under it to 0 and starts it playing.
        Enter(plane);
        Assert.Equal(0f, planeController.Position);
        Assert.True(planeController.IsPlaying);

        Transform first = track.LastRoad;
        GameObject next = Tagged("NxtRoadPrefab");
        // Road triggers within 2 s of a spawn are ignored: three entries give one piece 50 along
        // z, the first trigger is destroyed and only one Road(Clone) exists.
        Enter(next);
        Enter("NxtRoadPrefab");
        PlayerLoop.Step(0.02f);
        Assert.True(next == null);
        Assert.NotSame(first, track.LastRoad);
        Assert.Equal(new Vector3(0f, 0f, 50f), track.LastRoad.position);
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Road(Clone)");
        // After 2 s the next trigger puts a piece at 100.
        Run(2f);
        Enter("NxtRoadPrefab");
        Assert.Equal(new Vector3(0f, 0f, 100f), track.LastRoad.position);

        // Switched off within the 2 s and on again, the bike still spawns the next piece after them.
        ramps.enabled = false;
        ramps.enabled = true;
        Run(2.1f);
        Enter("NxtRoadPrefab");
        Assert.Equal(new Vector3(0f, 0f, 150f), track.LastRoad.position);
    }
}
