/*
 * Drives the level manager GameManagerzz through its modes. Each test saves PlayerPrefs first and
 * then builds the scene, because the manager reads them at startup. ModeDB picks the mode: 0
 * chase, 1 drift, 2 free ride, 3 destruction. Each mode reads its own level key. The tests step
 * simulated time and then check which tracks are active, the clock text, the spawn point, rewards
 * and unlocks, analytics events, dialogues and Time.timeScale. Several checks bracket a delayed
 * effect between two times, so changing a delay moves these boundaries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// The preferences are applied in order before LevelScene.Build, so a later duplicate key
    /// overrides an earlier one.
    /// </summary>
    static GameManagerzz Level(params (string key, int value)[] prefs)
    {
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        return LevelScene.Build();
    }

    /// <summary>
    /// This assumes exactly one car controller in the scene, which is the spawned player car.
    /// </summary>
    static Vector3 CarPosition() { return Object.FindObjectOfType<RCC_CarControllerV3>().transform.position; }

    /// <summary>
    /// This matches both the event name and its level_index parameter, which is stored boxed and
    /// read back as an int.
    /// </summary>
    static bool Sent(string name, int levelIndex)
    {
        return Analytics.events.Any(e => e.Key == name && (int)e.Value["level_index"] == levelIndex);
    }

    [Fact]
    public void ChaseSetUp_OffRoadSummerTrackSemiArcadeAndSpawnPoint()
    {
        // Chase level 6 uses spawn point 5 and reports analytics index 5, one below the level
        // number, while its level object is still Level_6.
        GameManagerzz level = Level(("ModeDB", 0), ("LevelSelDB", 6));
        PlayerLoop.Step(0f);

        Assert.Equal(RCC_Settings.BehaviorType.SemiArcade, RCC_Settings.Instance.behaviorType);
        Assert.True(level.OffRoadTrack.activeSelf && level.OffRoadTrack_Summer.activeSelf);
        Assert.False(level.Track01.activeSelf || level.Track02.activeSelf || level.Track04.activeSelf || level.OffRoadTrack_Winter.activeSelf);
        // A chase clock starts at three minutes.
        Assert.Equal("03:00", level.TimeShow.text);
        Assert.Equal(level.PlayerInsPoint[5].transform.position, CarPosition());
        Assert.True(level.Level_6.activeSelf);
        Assert.True(Sent("level_start5", 5));
    }

    [Fact]
    public void DriftSetUp_DriftPhysicsClockAndSavedControls()
    {
        // A ControlSelect of 2 restores the gyro controller. This is the same index that the tilt
        // button saves in the toggle test.
        GameManagerzz level = Level(("ModeDB", 1), ("DriftLevelSelDB", 3), ("ControlSelect", 2));
        PlayerLoop.Step(0f);

        Assert.Equal(RCC_Settings.BehaviorType.Drift, RCC_Settings.Instance.behaviorType);
        Assert.Equal("02:20", level.TimeShow.text);
        Assert.Equal(RCC_Settings.MobileController.Gyro, RCC_Settings.Instance.mobileController);
    }

    [Fact]
    public void FreeRideSetUp_SimulatorTrack04AndNoClock()
    {
        GameManagerzz level = Level(("ModeDB", 2), ("FreeRideLevelSelDB", 3));
        // Running 2 s rather than a single step lets startup finish before the checks.
        Run(2f);

        Assert.Equal(RCC_Settings.BehaviorType.Simulator, RCC_Settings.Instance.behaviorType);
        Assert.True(level.Track04.activeSelf);
        // Exactly one of day and night is active, never both and never neither.
        Assert.True(level.Track04_Day.activeSelf ^ level.Track04_Night.activeSelf);
        Assert.Equal(level.PlayerInsPoint[4].transform.position, CarPosition());
        Assert.Equal("", level.TimeShow.text);
        Assert.False(level.TimerButton.activeSelf);
    }

    [Fact]
    public void DestructionSetUp_RacingSnowCityAndLevelTimer()
    {
        // SeasonDB 2 selects the snow variant of the city, and CarPhyDB 1 selects racing physics
        // for destruction.
        GameManagerzz level = Level(("ModeDB", 3), ("DesLevelSelDB", 2), ("CarPhyDB", 1), ("SeasonDB", 2));
        PlayerLoop.Step(0f);

        Assert.Equal(RCC_Settings.BehaviorType.Racing, RCC_Settings.Instance.behaviorType);
        Assert.True(level.City.activeSelf && level.City_Snow.activeSelf);
        Assert.False(level.City_Day.activeSelf || level.City_Night.activeSelf);
        // Destruction spawn points sit at 19 plus the level: level 2 uses point 21, and level 4
        // uses 23 in the reset test.
        Assert.Equal(level.PlayerInsPoint[21].transform.position, CarPosition());
        Assert.True(level.Des_Level_2.activeSelf);
        Assert.Equal("05:50", level.TimeShow.text);
    }

    [Fact]
    public void FirstChaseLevel_TutorialAfterEightSecondsFreezesTheGame()
    {
        // The level forces quality level 0 at start whatever was saved before.
        QualitySettings.SetQualityLevel(3);
        GameManagerzz level = Level(("ModeDB", 0), ("LevelSelDB", 1));

        // The tutorial has not appeared at 7.9 s and has appeared by 8.1 s. It freezes time by
        // setting timeScale to 0.
        Run(7.9f);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.False(level.TutorialPanel.activeSelf);
        Run(0.2f);
        Assert.True(level.TutorialPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ChaseClear_BadgesBonusCoinsUnlockAndFreeze()
    {
        GameManagerzz level = Level(("ModeDB", 0), ("LevelSelDB", 6), ("CashDB", 1000));
        PlayerPrefs.SetInt("ScoreEarnedDB", 500);
        PlayerPrefs.SetInt("ScoreDeductedDB", 120);
        // Clearing 110 s into a 180 s chase leaves 70 s, which earns two of the three badges.
        Run(110f);
        // An empty Healthbar is what ends the chase as cleared.
        level.Healthbar.fillAmount = 0f;
        PlayerLoop.Step(0.02f);

        Assert.True(level.ChaseBadge_1.activeSelf && level.ChaseBadge_2.activeSelf && !level.ChaseBadge_3.activeSelf);
        Assert.Equal("100", level.BonusScoreText.text);
        // Total coins are 500 earned − 120 deducted + 100 bonus = 480.
        Assert.Equal(480, PlayerPrefs.GetInt("TotalCoinsDB"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel7"));
        Assert.True(Sent("level_complete5", 5));
        // The cash reward is delayed: it is not yet added at 3.4 s and has been added by 3.6 s,
        // giving 1000 + 480 = 1480.
        Run(3.4f);
        Assert.Equal(1000, PlayerPrefs.GetInt("CashDB"));
        Run(0.2f);
        Assert.Equal(1480, PlayerPrefs.GetInt("CashDB"));
        Assert.True(level.LevelCompleteDialogue.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Time stays running while the dialogue appears and freezes within the next 2 s.
        Run(2f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ChaseTimeOut_FailDialogueEventAndFreeze()
    {
        GameManagerzz level = Level(("ModeDB", 0), ("LevelSelDB", 6));
        Run(179.5f);
        Assert.False(level.LevelFailDialogue.activeSelf);
        while (!level.LevelFailDialogue.activeSelf && Time.time < 181f) PlayerLoop.Step(0.02f);

        Assert.Equal("00:00", level.TimeShow.text);
        Assert.True(level.LevelFailDialogue.activeSelf);
        Assert.True(Sent("level_failed5", 5));
        // The timeout also saves the ad-call flag.
        Assert.Equal(1, PlayerPrefs.GetInt("LvlFailedAdCallDB"));
        // As after a clear, the freeze comes late: timeScale is still 1 at 1.4 s and 0 by 1.6 s.
        Run(1.4f);
        Assert.Equal(1f, Time.timeScale);
        Run(0.2f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void DriftClear_SecondsOnlyClockBonusAndUnlockWithoutCoins()
    {
        GameManagerzz level = Level(("ModeDB", 1), ("DriftLevelSelDB", 3), ("CashDB", 100));
        Run(70f);
        // The drift clock starts at 02:20, so after 70 s it reads 01:10.
        Assert.Equal("01:10", level.TimeShow.text);
        Run(10.5f);
        // Below one minute only whole seconds are shown: after 80.5 s, 59.5 s remain and the clock
        // shows "59".
        Assert.Equal("59", level.TimeShow.text);
        Run(9.5f);
        level.LevelClear = true;
        PlayerLoop.Step(0.02f);

        Assert.Equal("200", level.DriftBonusScoreText.text);
        Assert.True(level.DriftLevelCompleteDialogue.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("DriftUnlockedLevel4"));
        Run(5f);
        // Clearing drift unlocks the next level but pays out no cash or coins, even after 5 s.
        Assert.Equal(100, PlayerPrefs.GetInt("CashDB"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoinsDB"));
    }

    [Fact]
    public void DestructionClear_BadgesFromTheLevelTimerAndCashAtOnce()
    {
        GameManagerzz level = Level(("ModeDB", 3), ("DesLevelSelDB", 2), ("CashDB", 1000));
        PlayerPrefs.SetInt("DesScoreDB", 250);
        // Clearing after 150 s of the 350 s timer earns all three badges.
        Run(150f);
        level.LevelClear = true;
        PlayerLoop.Step(0.02f);

        Assert.Equal("300", level.BonusScoreText.text);
        Assert.True(level.ChaseBadge_1.activeSelf && level.ChaseBadge_2.activeSelf && level.ChaseBadge_3.activeSelf);
        // Destruction pays at once: 1000 cash + 250 score + 300 bonus = 1550.
        Assert.Equal(1550, PlayerPrefs.GetInt("CashDB"));
        Assert.Equal(1, PlayerPrefs.GetInt("DesUnlockedLevel3"));
        Assert.True(level.LevelCompleteDialogue.activeSelf);
    }

    [Fact]
    public void PauseAndResume_FreezeTheClockAndHoldAFailUntilResume()
    {
        GameManagerzz level = Level(("ModeDB", 0), ("LevelSelDB", 6));
        Run(10f);
        level.PauseClick();
        Run(1f);
        string clock = level.TimeShow.text;
        // While paused, the clock text does not change, because the timer is frozen.
        Run(5f);

        Assert.True(level.PauseDialogue.activeSelf);
        Assert.Equal(clock, level.TimeShow.text);
        Assert.Equal(1, PlayerPrefs.GetInt("PauseAdCallDB"));
        // A zero timer during the pause does not fail the level until play resumes.
        level.timer = 0f;
        Run(1f);
        Assert.False(level.LevelFailDialogue.activeSelf);

        level.Resume();
        PlayerLoop.Step(0.02f);
        Assert.False(level.PauseDialogue.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // The fail dialogue appears on the first step after Resume sets timeScale back to 1.
        Assert.True(level.LevelFailDialogue.activeSelf);
    }

    [Fact]
    public void SceneButtons_RestartMainMenuAndNextLevel()
    {
        var loads = new List<int>();
        SceneManager.sceneLoaded += (scene, mode) => loads.Add(scene.buildIndex);
        // Loading scene 4 first gives the level buttons a current scene to reload.
        SceneManager.LoadScene(4);
        GameManagerzz level = Level(("ModeDB", 0), ("LevelSelDB", 5));
        PlayerLoop.Step(0.02f);

        level.RestartLevel();
        level.MainMenu();
        SceneManager.LoadScene(4);
        level.Next();
        // Next from chase level 5 saves level 6 and reloads the level scene.
        Assert.Equal(6, PlayerPrefs.GetInt("LevelSelDB"));
        // Each mode sits at its last level, 20 for chase and drift and 10 for destruction. There
        // Next loads scene 1 instead of another level.
        foreach (var (mode, key, last) in new[] { (0, "LevelSelDB", 20), (1, "DriftLevelSelDB", 20), (3, "DesLevelSelDB", 10) })
        {
            PlayerPrefs.SetInt("ModeDB", mode);
            PlayerPrefs.SetInt(key, last);
            SceneManager.LoadScene(4);
            level.Next();
        }
        // The recorded loads are: initial 4, restart 4, menu 1, then pairs of an explicit 4 and
        // what Next loaded.
        Assert.Equal(new[] { 4, 4, 1, 4, 4, 4, 1, 4, 1, 4, 1 }, loads);
    }

    [Fact]
    public void ToggleButtons_SirenDriftMusicControlsAndClickSound()
    {
        GameManagerzz level = Level(("ModeDB", 1), ("DriftLevelSelDB", 2));
        PlayerLoop.Step(0.02f);
        AudioSource audio = level.GetComponent<AudioSource>();

        // Off saves 1 and on saves 0, the reverse of the usual flag sense.
        level.Siren_OffClick();
        Assert.False(level.SirenSounddd.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("SirenDB"));
        level.Siren_ONClick();
        Assert.True(level.SirenSounddd.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SirenDB"));
        level.DriftBG_OffClick();
        Assert.Equal(1, PlayerPrefs.GetInt("DriftMusicDB"));
        Assert.False(level.DriftBGMusicc.activeSelf);
        // No click sound plays while "Sound Status" is unset.
        Assert.Empty(audio.played);

        PlayerPrefs.SetString("Sound Status", "True");
        level.DriftBG_ONClick();
        Assert.Equal(0, PlayerPrefs.GetInt("DriftMusicDB"));
        Assert.True(level.DriftBGMusicc.activeSelf);
        // Once the sound setting is on, the button plays exactly one click.
        Assert.Single(audio.played);

        var buttons = new (System.Action click, RCC_Settings.MobileController controller, UnityEngine.UI.Image selected)[]
        {
            (level.Controls_Arrows, RCC_Settings.MobileController.TouchScreen, level.ArrowImg),
            (level.Controls_Steering, RCC_Settings.MobileController.SteeringWheel, level.SteerImg),
            (level.Controls_Tilt, RCC_Settings.MobileController.Gyro, level.TiltImg),
            (level.Controls_Joystick, RCC_Settings.MobileController.Joystick, level.JoystickImg),
        };
        // The panel is opened before each click. Each button saves its index, 0 to 3, applies its
        // controller, gives only its own image the selected sprite and closes the panel.
        for (int i = 0; i < buttons.Length; i++)
        {
            level.Controls_SelectBtn();
            buttons[i].click();
            Assert.Equal(buttons[i].controller, RCC_Settings.Instance.mobileController);
            Assert.Equal(i, PlayerPrefs.GetInt("ControlSelect"));
            Assert.Equal(level.ControlSelected, buttons[i].selected.sprite);
            Assert.Equal(1, buttons.Count(b => b.selected.sprite == level.ControlSelected));
            Assert.False(level.ControlsSelectPanel.activeSelf);
        }
    }

    [Fact]
    public void RateUs_OpensTheStorePageOnAndroidAndTheCrossOnlyCloses()
    {
        GameManagerzz level = Level(("ModeDB", 0), ("LevelSelDB", 2));
        level.RateusPanel.SetActive(true);
        // The cross only closes the panel and saves nothing.
        level.RateusPanel_Cross_Btn_Click();
        Assert.False(level.RateusPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("RateusDB"));

        Application.platform = RuntimePlatform.Android;
        level.RateusPanel.SetActive(true);
        // On Android the button opens exactly one store URL, saves 1 and closes the panel.
        level.RateusPanelBtn_Click();
        Assert.Contains("play.google.com", Assert.Single(Application.openedURLs));
        Assert.Equal(1, PlayerPrefs.GetInt("RateusDB"));
        Assert.False(level.RateusPanel.activeSelf);
    }

    [Fact]
    public void ResetPoint_MovesTheCarOnlyInDestruction()
    {
        GameManagerzz level = Level(("ModeDB", 3), ("DesLevelSelDB", 4));
        PlayerLoop.Step(0.02f);
        GameObject car = Object.FindObjectOfType<RCC_CarControllerV3>().gameObject;
        car.transform.position = new Vector3(5f, 6f, 7f);
        level.Player_ResetPoint(car);
        // In destruction, the car is put back on the level's spawn point with both position and
        // rotation.
        Assert.Equal(level.PlayerInsPoint[23].transform.position, car.transform.position);
        Assert.Equal(level.PlayerInsPoint[23].transform.rotation, car.transform.rotation);

        // In chase the same call leaves the car where it is.
        PlayerPrefs.SetInt("ModeDB", 0);
        car.transform.position = new Vector3(5f, 6f, 7f);
        level.Player_ResetPoint(car);
        Assert.Equal(new Vector3(5f, 6f, 7f), car.transform.position);
    }
}
