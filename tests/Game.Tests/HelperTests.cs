/*
 * Checks small game components in the simulated scene that SceneTest provides. Each test builds
 * GameObjects carrying the component under test and advances frames with Run or PlayerLoop.Step.
 * It then asserts on what the component leaves behind: text, active flags, transforms, materials,
 * gizmos or console output. Hint pins the otherwise random hint by seeding UnityEngine.Random just
 * before the component wakes. FirebaseLog captures console lines written while a component starts
 * up, possibly from another thread.
 */
using System;
using System.IO;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests : SceneTest
{
    /// <summary>
    /// Tries seeds from 0 upward and returns the first whose first Range(0, 4) draw equals pick, so
    /// re-seeding with it makes the next such draw return pick. A pick outside 0–3 never matches,
    /// and the loop then never ends.
    /// </summary>
    static int SeedFor(int pick)
    {
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            if (UnityEngine.Random.Range(0, 4) == pick) return seed;
        }
    }

    /// <summary>
    /// The language is saved and the screen is built inactive so that HintText is assigned before
    /// activation runs the component's startup, which reads the preference and picks a hint.
    /// </summary>
    static string Hint(int language, int pick)
    {
        PlayerPrefs.SetInt("LanguageSet", language);
        GameObject screen = Inactive("Loading");
        HintSceript hint = screen.AddComponent<HintSceript>();
        hint.HintText = new GameObject("Hint").AddComponent<Text>();
        // Seeding has to come after AddComponent and straight before SetActive, because any Random
        // call in between would consume the seeded draw and change the pick.
        UnityEngine.Random.InitState(SeedFor(pick));
        screen.SetActive(true);
        return hint.HintText.text;
    }

    [Fact]
    public void Hint_OneOfFourInTheSavedLanguage()
    {
        Assert.Equal("Whenever car stucks press Reset button to reset the car.", Hint(0, 0));
        // Language 5 gives the same English car text as 0.
        Assert.Equal(Hint(0, 0), Hint(5, 0));
        Assert.StartsWith("每当汽车卡住", Hint(1, 0));
        Assert.StartsWith("Immer wenn", Hint(2, 0));
        Assert.StartsWith("Siempre", Hint(3, 0));
        Assert.StartsWith("Chaque fois", Hint(4, 0));
        // Index 9 uses the bike wording of the English hint rather than the car wording.
        Assert.Equal("Whenever bike stucks press Reset button to reset the bike.", Hint(9, 0));
        // In one language the four picks give four different texts, so every value of the draw
        // selects its own hint.
        Assert.Equal(4, Enumerable.Range(0, 4).Select(pick => Hint(0, pick)).Distinct().Count());
        // Pick 3 in German is the parachute hint, which shows that a pick maps to the same hint
        // across languages.
        Assert.StartsWith("Öffne den Fallschirm", Hint(2, 3));
    }

    [Fact]
    public void LoadingText_StepsEveryThreeTicksAndRepeats()
    {
        GameObject screen = Inactive("Loading");
        levelLoadingMenuStart loading = screen.AddComponent<levelLoadingMenuStart>();
        loading.loadingTxt = new GameObject("Text").AddComponent<Text>();
        screen.SetActive(true);
        // After 0.1 s nothing has been written yet. Each further 0.21 s covers at least one step
        // and advances the dots through a three-state cycle, so the fourth expected text equals
        // the first.
        Run(0.1f);
        Assert.Equal("", loading.loadingTxt.text);
        // All three states pad with spaces to the same length, which keeps the label width fixed
        // while the dots change.
        string[] expected = { "Loading . .  ", "Loading . . .", "Loading .    ", "Loading . .  " };
        foreach (string text in expected)
        {
            Run(0.21f);
            Assert.Equal(text, loading.loadingTxt.text);
        }
    }

    [Fact]
    public void GamePlayMusic_OnOnlyWhileSoundStatusIsTrue()
    {
        GamePlayMusic music = new GameObject("Music").AddComponent<GamePlayMusic>();
        music.BGMusic = new GameObject("BG");
        // With no "Sound Status" saved, the music object is switched off. The preference is read
        // again every frame, so changing the string takes effect on the next step.
        PlayerLoop.Step(0.02f);
        Assert.False(music.BGMusic.activeSelf);
        PlayerPrefs.SetString("Sound Status", "True");
        PlayerLoop.Step(0.02f);
        Assert.True(music.BGMusic.activeSelf);
        PlayerPrefs.SetString("Sound Status", "False");
        PlayerLoop.Step(0.02f);
        Assert.False(music.BGMusic.activeSelf);
    }

    [Fact]
    public void DScript_ShowsWhetherTheRankObjectIsActiveInTheHierarchy()
    {
        DScript d = new GameObject("D").AddComponent<DScript>();
        GameObject parent = new GameObject("Parent");
        d.RankObject = new GameObject("Rank");
        d.RankObject.transform.SetParent(parent.transform);
        d.DTextObject = new GameObject("Text").AddComponent<Text>();
        PlayerLoop.Step(0.02f);
        Assert.Equal("RankObjectActive", d.DTextObject.text);
        // Only the parent is deactivated. Rank stays activeSelf, so the text change shows that the
        // component reports activeInHierarchy.
        parent.SetActive(false);
        PlayerLoop.Step(0.02f);
        Assert.Equal("RankObjectDisable", d.DTextObject.text);
    }

    [Fact]
    public void GmeObjecFALSECheck_SwitchedOffSwitchesTheAssignedObjectOn()
    {
        GmeObjecFALSECheck check = new GameObject("Check").AddComponent<GmeObjecFALSECheck>();
        check.GmeObjectttEnableee = Inactive("Other");
        // Disabling the checker's own object is what switches the assigned object on.
        check.gameObject.SetActive(false);
        Assert.True(check.GmeObjectttEnableee.activeSelf);

        // With nothing assigned, disabling must pass without an exception; the test has no further
        // assertion.
        GmeObjecFALSECheck none = new GameObject("None").AddComponent<GmeObjecFALSECheck>();
        none.gameObject.SetActive(false);
    }

    [Fact]
    public void HeliCamLook_ForwardFollowsTheTarget()
    {
        HeliCamLook look = new GameObject("Heli").AddComponent<HeliCamLook>();
        look.target = new GameObject("Target").transform;
        look.target.position = new Vector3(10f, 0f, 0f);
        PlayerLoop.Step(0.02f);
        // The camera sits at the origin, so a target at (10, 0, 0) gives forward (1, 0, 0) and one
        // at (0, 0, −5) gives (0, 0, −1). Vector3 == compares approximately.
        Assert.True(new Vector3(1f, 0f, 0f) == look.transform.forward);
        look.target.position = new Vector3(0f, 0f, -5f);
        PlayerLoop.Step(0.02f);
        Assert.True(new Vector3(0f, 0f, -1f) == look.transform.forward);
    }

    [Fact]
    public void IronBall_BikeFallPutsTheBallOnItsResetPoint()
    {
        IronBall ball = new GameObject("Ball").AddComponent<IronBall>();
        ball.BallResetPoint = new GameObject("Reset");
        ball.BallResetPoint.transform.position = new Vector3(1f, 2f, 3f);
        ball.BallResetPoint.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
        ball.transform.position = new Vector3(50f, 0f, 0f);
        // SendMessage reaches the private trigger handler. A collider tagged "checkpoint" leaves
        // the ball where it is; only "BikeFall" moves it.
        ball.SendMessage("OnTriggerEnter", Tagged("checkpoint").AddComponent<BoxCollider>());
        Assert.Equal(new Vector3(50f, 0f, 0f), ball.transform.position);
        ball.SendMessage("OnTriggerEnter", Tagged("BikeFall").AddComponent<BoxCollider>());
        Assert.Equal(new Vector3(1f, 2f, 3f), ball.transform.position);
        // Both the position and the rotation are copied from the reset point.
        Assert.True(Quaternion.Euler(0f, 30f, 0f) == ball.transform.rotation);
    }

    [Fact]
    public void FootBalScrollTex_OffsetIsTimeTimesSpeedUntilStopped()
    {
        GameObject field = new GameObject("Field");
        field.AddComponent<Renderer>().material = new Material();
        FootBalScrollTex scroll = field.AddComponent<FootBalScrollTex>();
        Run(4f);
        Vector2 offset = field.GetComponent<Renderer>().material.mainTextureOffset;
        // After 4 s both axes read 1, which is 0.25 per second.
        Assert.Equal(1f, offset.x, 3);
        Assert.Equal(1f, offset.y, 3);
        // The first call stops the scrolling, so the offset holds at 1 over the next second.
        scroll.DoActivateTrigger();
        Run(1f);
        Assert.Equal(1f, field.GetComponent<Renderer>().material.mainTextureOffset.y, 3);
        // The second call resumes it. The offset then jumps to total time × speed, 6 s × 0.25 =
        // 1.5, rather than 1 + 0.25, because it is computed from time and not accumulated.
        scroll.DoActivateTrigger();
        Run(1f);
        Assert.Equal(1.5f, field.GetComponent<Renderer>().material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void RCC_Mirror_FlipsTheImageInvertsCullingWhileRenderingAndFollowsTheCar()
    {
        GameObject car = new GameObject("Car");
        RCC_CarControllerV3 controller = car.AddComponent<RCC_CarControllerV3>();
        GameObject mirror = Inactive("Mirror");
        mirror.transform.SetParent(car.transform);
        Camera cam = mirror.AddComponent<Camera>();
        // Before the projection is overwritten, this keeps the camera's default x scale so it can
        // be compared after the mirror resets it.
        float normal = cam.projectionMatrix[0, 0];
        cam.projectionMatrix = Matrix4x4.Scale(new Vector3(3f, 3f, 3f));
        mirror.AddComponent<RCC_Mirror>();
        mirror.SetActive(true);
        PlayerLoop.Step(0.02f);
        // The mirror resets the projection, discarding the scale of 3, and negates the x scale to
        // mirror the image horizontally.
        Assert.Equal(-normal, cam.projectionMatrix[0, 0]);
        // In a perspective matrix [1, 1] equals [0, 0] × aspect. Taking the magnitude of the
        // negated [0, 0], this holds for a 16:9 camera.
        Assert.Equal(cam.projectionMatrix[1, 1], -cam.projectionMatrix[0, 0] * 16f / 9f, 3);

        // A mirrored projection reverses triangle winding, so culling is inverted only between
        // pre-render and post-render. If post-render did not restore it, every other camera would
        // draw back faces.
        mirror.SendMessage("OnPreRender");
        Assert.True(GL.invertCulling);
        mirror.SendMessage("OnPostRender");
        Assert.False(GL.invertCulling);

        // The camera's enabled state follows canControl on the parent car and is checked on each
        // step.
        controller.canControl = false;
        PlayerLoop.Step(0.02f);
        Assert.False(cam.enabled);
        controller.canControl = true;
        PlayerLoop.Step(0.02f);
        Assert.True(cam.enabled);
    }

    [Fact]
    public void BrakeZones_EachDrawnAsATranslucentRedCubeInItsOwnSpace()
    {
        RCC_AIBrakeZonesContainer container = new GameObject("Zones").AddComponent<RCC_AIBrakeZonesContainer>();
        for (int i = 0; i < 2; i++)
        {
            GameObject zone = new GameObject("Zone" + i);
            zone.AddComponent<RCC_AIBrakeZone>();
            zone.AddComponent<BoxCollider>().size = new Vector3(4f + i, 2f, 8f);
            zone.transform.position = new Vector3(10f * i, 0f, 5f);
            zone.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            container.brakeZones.Add(zone.transform);
        }
        // One gizmo cube is drawn per listed zone, in list order.
        container.SendMessage("OnDrawGizmos");

        Assert.Equal(2, Gizmos.cubes.Count);
        for (int i = 0; i < 2; i++)
        {
            Gizmos.Cube cube = Gizmos.cubes[i];
            // Each cube is drawn at a zero local centre with the collider's size, and the zone's
            // transform carries it into place.
            Assert.Equal(Vector3.zero, cube.center);
            Assert.Equal(new Vector3(4f + i, 2f, 8f), cube.size);
            Assert.Equal(new Color(1f, 0f, 0f, 0.25f), cube.color);
            // The matrix is the zone's local-to-world transform. The origin maps to the zone
            // position, and the 90° yaw turns local +x into world −z, so (1, 0, 0) lands at (10i,
            // 0, 5 − 1).
            Assert.True(new Vector3(10f * i, 0f, 5f) == cube.matrix.MultiplyPoint(Vector3.zero));
            Assert.True(new Vector3(10f * i, 0f, 4f) == cube.matrix.MultiplyPoint(new Vector3(1f, 0f, 0f)));
        }
    }

    /// <summary>
    /// Console output goes through a synchronized writer because startup may log from another
    /// thread. Polling every 10 ms stops early once the failure line appears; waitMs 300 allows
    /// about 30 polls.
    /// </summary>
    static string FirebaseLog(int waitMs)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(log));
        try
        {
            new GameObject("Firebase").AddComponent<FirebaseInitial>();
            PlayerLoop.Step(0.02f);
            for (int i = 0; i < waitMs / 10 && !log.ToString().Contains("Could not resolve"); i++) System.Threading.Thread.Sleep(10);
            return log.ToString();
        }
        finally
        {
            // The real console is restored even when the body throws, so later tests keep their
            // output.
            Console.SetOut(console);
        }
    }

    [Fact]
    public void FirebaseInitial_LogsTheErrorLinesOnlyWhenTheCheckFails()
    {
        // On the default platform the check passes, and only the initialisation line is logged.
        string available = FirebaseLog(300);
        Assert.Contains("FirebaseApp FirebaseInitial", available);
        Assert.DoesNotContain("Not to use", available);

        // On Android the dependency check reports UnavailableMissing, and both error lines appear.
        // The longer wait allows for the asynchronous result.
        Application.platform = RuntimePlatform.Android;
        string missing = FirebaseLog(10000);
        Assert.Contains("FirebaseApp is Not to use", missing);
        Assert.Contains("Could not resolve all Firebase dependencies: UnavailableMissing", missing);
    }

    /// <summary>
    /// This marker type exists only to test matching against an interface.
    /// </summary>
    interface IMarker { }
    class Marked : MonoBehaviour, IMarker { }

    [Fact]
    public void SharedTypes_DocumentedNumbersAndSubclassCheck()
    {
        // These asserts pin the numeric value of each enum member, so reordering or inserting
        // members fails here.
        Assert.Equal(4, (int)CloudRegionCode.none);
        Assert.Equal(5, (int)CloudRegionCode.au);
        Assert.Equal(3, (int)(CloudRegionFlag.eu | CloudRegionFlag.us));
        Assert.Equal(13, (int)(CloudRegionFlag.eu | CloudRegionFlag.asia | CloudRegionFlag.jp));
        Assert.Equal(new[] { 1, 2 }, new[] { (int)ControlMode.simple, (int)ControlMode.touch });
        // ControlMode and ControlModeN convert into each other by number, so their members must
        // stay aligned.
        Assert.Equal(ControlModeN.touch, (ControlModeN)ControlMode.touch);
        Assert.Equal(ControlMode.simple, (ControlMode)ControlModeN.simple);
        Assert.Equal(new[] { 0, 1, 2 }, Enum.GetValues<AuthModeOption>().Select(v => (int)v));
        Assert.Equal(4, (int)CharacterState.Jumping);
        Assert.Equal(4, (int)ConnectionState.InitializingApplication);

        Component ball = new GameObject("Ball").AddComponent<IronBall>();
        // The check is true for the exact type, for a base class and for an implemented interface.
        // It is false for unrelated types and for a null component.
        Assert.True(ball.IsSameOrSubclassOf<IronBall>());
        Assert.True(ball.IsSameOrSubclassOf<MonoBehaviour>());
        Assert.True(new GameObject("Marked").AddComponent<Marked>().IsSameOrSubclassOf<IMarker>());
        Assert.False(ball.IsSameOrSubclassOf<IMarker>());
        Assert.False(ball.IsSameOrSubclassOf<Camera>());
        Assert.False(((Component)null).IsSameOrSubclassOf<IronBall>());
    }
}
