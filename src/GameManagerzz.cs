/*
 * Runs one gameplay scene in four modes picked by the ModeDB preference: chase (0), drift (1),
 * free ride (2) and destruction (3). Awake reads the level preferences to switch tracks, day,
 * night or season variants, traffic and RCC physics, and to set the countdown. Start spawns the
 * car through PlayerCar_Ins_Call, derives the badge thresholds, applies the player's settings and
 * hides the loading panel. Update runs the countdown, reacts to a clear or a failure, awards
 * badges and bonus and shows the result dialogs. Button handlers pause, resume, restart, advance
 * or leave by loading scenes. State passes mostly through PlayerPrefs keys read again at each use,
 * plus the static isPause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

/// <summary>
/// One instance per gameplay scene. Nearly every branch reads ModeDB and the mode's level key from
/// PlayerPrefs again instead of caching them, so changing a key during play changes which branch
/// the next frame takes.
/// </summary>
public class GameManagerzz : MonoBehaviour {

    [Header("Heli")]
    public GameObject Helicopter;

    [Header("Player Cars")]
    public GameObject[] PlayerCars;

    /// <summary>
    /// Holds the car instance created in PlayerCar_Ins_Call; each branch assigns it at most once
    /// per scene load.
    /// </summary>
    GameObject PlayerCar;

    /// <summary>
    /// Spawn transforms by index: 0–19 serve chase and drift levels 1–20 (level n uses n-1), 20–29
    /// serve destruction levels 1–10 (level n uses 19+n), and free ride uses 0, 1, 4 and 7.
    /// Destruction mode therefore needs at least 30 entries.
    /// </summary>
    public GameObject[] PlayerInsPoint;
   
   public AudioClip btn_click;

    /// <summary>
    /// Set in Update once the countdown reaches zero. While true and not paused, Update shows the
    /// fail dialog on every frame.
    /// </summary>
    bool MissionFailed;
   
   /// <summary>
   /// Static, so its value survives a scene reload; Start sets it back to false for that reason.
   /// PauseClick sets it and Resume clears it.
   /// </summary>
   public static bool isPause;

    /// <summary>
    /// Public; within this class only the chase branch of Update sets it, when the enemy health bar
    /// empties. Once true, the countdown stops decreasing.
    /// </summary>
    public bool LevelClear;

    public GameObject BustedText;

    public GameObject PauseDialogue;

    public GameObject LevelCompleteDialogue;

    public GameObject DriftLevelCompleteDialogue;

    public GameObject LevelFailDialogue;

    public GameObject ControlsSelectPanel;

    public GameObject GamePlayButtons;

    public GameObject ControlsButtons;

    public GameObject TimerButton;

    public GameObject GameScoreButton;
   
    public Text TimeShow;
   
   /// <summary>
   /// Seconds left. Awake sets it for chase and drift levels, PlayerCar_Ins_Call for destruction
   /// levels, and free ride keeps the inspector value. Update subtracts Time.deltaTime from it each
   /// frame until the level is cleared.
   /// </summary>
   public float timer;

    /// <summary>
    /// Captured in Start from the level's timer, set in Awake or, for destruction, in
    /// PlayerCar_Ins_Call. It is the upper bound of the three-badge band.
    /// </summary>
    private float Maxtimer;

    /// <summary>
    /// timer / 2.5, set in Start. It is the lower bound of the three-badge band and the upper bound
    /// of the two-badge band.
    /// </summary>
    private float Halftimer;

    /// <summary>
    /// timer / 3, set in Start. Because it is smaller than Halftimer, it is the lower bound of the
    /// two-badge band and the upper bound of the one-badge band.
    /// </summary>
    private float ThirdfHalftimer;

    /// <summary>
    /// Whole minutes and seconds of timer, recomputed every frame for the on-screen clock.
    /// </summary>
    int minutes;
   
   int seconds;

    /// <summary>
    /// In chase mode Start replaces the inspector value with the Image found by the EnemyHealthbar
    /// tag; a fillAmount of 0 or less counts as a clear.
    /// </summary>
    public Image Healthbar;

    /// <summary>
    /// One-shot guard so the badge, bonus, unlock and cash work on a clear happens on the first
    /// cleared frame only, although the clear block itself runs every frame.
    /// </summary>
    bool LevelClearAD = true;

    /// <summary>
    /// One-shot guard for the failure analytics event and the LvlFailedAdCallDB flag.
    /// </summary>
    bool GameoverAd = true;

    bool UnlockCar2 = true;

    [Header("Environment Tracks")]
    public GameObject Track01;
    public GameObject Track02;
    public GameObject Track04;
    public GameObject OffRoadTrack;

    public GameObject Track01_Day;
    public GameObject Track01_Night;
    public GameObject Track02_Day;
    public GameObject Track02_Night;
    public GameObject Track04_Day;
    public GameObject Track04_Night;
    public GameObject OffRoadTrack_Summer;
    public GameObject OffRoadTrack_Winter;
    public GameObject OffRoadTrack_Autmn;
    
    // City
    public GameObject City;
    public GameObject City_Day;
    public GameObject City_Night;
    public GameObject City_Snow;

    [Header("Levels Stuffs")]
    public GameObject Level_1;
    public GameObject Level_2;
    public GameObject Level_3;
    public GameObject Level_4;
    public GameObject Level_5;
    public GameObject Level_6;
    public GameObject Level_7;
    public GameObject Level_8;
    public GameObject Level_9;
    public GameObject Level_10;

    public GameObject Level_11;
    public GameObject Level_12;
    public GameObject Level_13;
    public GameObject Level_14;
    public GameObject Level_15;
    public GameObject Level_16;
    public GameObject Level_17;
    public GameObject Level_18;
    public GameObject Level_19;
    public GameObject Level_20;
    
    public GameObject Des_Level_1;
    public GameObject Des_Level_2;
    public GameObject Des_Level_3;
    public GameObject Des_Level_4;
    public GameObject Des_Level_5;
    public GameObject Des_Level_6;
    public GameObject Des_Level_7;
    public GameObject Des_Level_8;
    public GameObject Des_Level_9;
    public GameObject Des_Level_10;

    [Header("Traffic")]
    public GameObject Track01_Traffic;
    public GameObject Track02_Traffic;
    public GameObject Track04_Traffic;
    public GameObject OffRoadTrack_Traffic;

    [Header("Levels Complete Score")]
    int BounsScore;
    public Text BonusScoreText;
    public Text EarnedScoreText;
    public Text DeductedScoreText;
    public Text TotalWinsScoreText;
    
    public Text DriftPointsText;
    public Text DriftTotalCoinsWinsText;
    public Text DriftBonusScoreText;
    
    public GameObject SirenSounddd;
    public GameObject SirenONBtn;
    public GameObject SirenOFFBtn;

    [Header("Levels Complete Badges")]
    public GameObject ChaseBadge_1;
    public GameObject ChaseBadge_2;
    public GameObject ChaseBadge_3;

    public GameObject ChaseBadge_Dark_1;
    public GameObject ChaseBadge_Dark_2;
    public GameObject ChaseBadge_Dark_3;

    public GameObject DriftBadge_1;
    public GameObject DriftBadge_2;
    public GameObject DriftBadge_3;

    public GameObject DriftBadge_Dark_1;
    public GameObject DriftBadge_Dark_2;
    public GameObject DriftBadge_Dark_3;

    [Header("Controls Selection")]
    int ControlsCounter;
    public Image TiltImg;
    public Image SteerImg;
    public Image ArrowImg;
    public Image JoystickImg;
    public Sprite ControlSelected;
    public Sprite ControlUnSelected;

    public GameObject LoadingPanel;

    public GameObject RateusPanel;

    public GameObject TutorialPanel;

    public GameObject DriftingTutorialPanel;

    public GameObject DestructionTutorialPanel;

    [Header("Drift BG Music")]
    public GameObject DriftBGMusicc;
    public GameObject DriftBGONBtn;
    public GameObject DriftBGOFFBtn;
    public GameObject DriftBUTTON;

    [Header("Destruction Level Bools")]
    public bool Task1;
    public bool Task2;
    public bool Task3;
    public bool Task4;



	/// <summary>
	/// Runs before Start. It sets timer for chase and drift here; Start copies timer into Maxtimer
	/// and the badge thresholds once PlayerCar_Ins_Call has set the destruction levels' timer.
	/// </summary>
	void Awake(){
        // Time.timeScale is global and persists across scene loads, so a scale of 0 left by a
        // pause or a result screen would otherwise freeze this scene.
        Time.timeScale = 1;
		// Stays visible until the last step of Start, covering the setup and the car spawn.
		LoadingPanel.SetActive (true);

		// Zeroes the per-run score keys so the completion totals in Update and
		// DelayMissionComplete reflect only this run.
		PlayerPrefs.SetInt("ScoreEarnedDB", 0);
		PlayerPrefs.SetInt("ScoreDeductedDB", 0);
		PlayerPrefs.SetInt("TotalCoinsDB", 0);

       // Chase mode: SemiArcade physics, all traffic on, and a track variant plus countdown chosen
       // by LevelSelDB.
       if (PlayerPrefs.GetInt("ModeDB") == 0) {

			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade; //Arcade

			// Traffic objects for every track are enabled; only the active track is visible, since
			// the other track roots are disabled below.
			Track01_Traffic.SetActive(true);
			Track02_Traffic.SetActive (true);
			Track04_Traffic.SetActive (true);
			OffRoadTrack_Traffic.SetActive (true);

			//CHASE LEVELS
			if (PlayerPrefs.GetInt ("LevelSelDB") == 1)
		    {

				// Each level enables exactly one track root and one of its day, night or season
				// variants. A LevelSelDB outside 1–20 matches no branch, which leaves the tracks
				// as saved in the scene and timer at its inspector value.
				Track01.SetActive (true);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track01_Day.SetActive (true);
				Track01_Night.SetActive (false);
				// Chase countdowns are 240 s for levels 1–5 and 15–17, 180 s for levels 6–12 and
				// 18–20, and 200 s for levels 13–14.
				timer = 240;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 2)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (true);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track02_Night.SetActive (true);
				Track02_Day.SetActive (false);
				timer = 240;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 3)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (true);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track02_Day.SetActive (true);
				Track02_Night.SetActive (false);
				timer = 240;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 4)
		    {
			
				Track01.SetActive (true);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track01_Night.SetActive (true);
				Track01_Day.SetActive (false);
				timer = 240;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 5)
		    {

				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Day.SetActive (true);
				Track04_Night.SetActive (false);
				timer = 240;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 6)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
				OffRoadTrack_Summer.SetActive (true);
				OffRoadTrack_Winter.SetActive (false);
				OffRoadTrack_Autmn.SetActive (false);
				timer = 180;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 7)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Night.SetActive (true);
				Track04_Day.SetActive (false);
				timer = 180;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 8)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
				OffRoadTrack_Winter.SetActive (true);
				OffRoadTrack_Summer.SetActive (false);
				OffRoadTrack_Autmn.SetActive (false);
				timer = 180;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 9)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Day.SetActive (true);
				Track04_Night.SetActive (false);
				timer = 180;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 10)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
				OffRoadTrack_Autmn.SetActive (true);
				OffRoadTrack_Winter.SetActive (false);
				OffRoadTrack_Summer.SetActive (false);
				timer = 180;
				
			} 
			else if (PlayerPrefs.GetInt ("LevelSelDB") == 11)
		    {
			
				Track01.SetActive (true);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track01_Day.SetActive (false);
				Track01_Night.SetActive (true);
				timer = 180;
				
			} 
		    else if (PlayerPrefs.GetInt ("LevelSelDB") == 12)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Day.SetActive (true);
				Track04_Night.SetActive (false);      
				timer = 180;
				
			} 
			else if (PlayerPrefs.GetInt("LevelSelDB") == 13)
		    {

				Track01.SetActive(true);
				Track02.SetActive(false);
				Track04.SetActive(false);
				OffRoadTrack.SetActive(false);
				Track01_Day.SetActive(true);
				Track01_Night.SetActive(false);
				timer = 200;
				
			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 14)
		    {
			
				Track01.SetActive(false);
				Track02.SetActive(true);
				Track04.SetActive(false);
				OffRoadTrack.SetActive(false);
				Track02_Night.SetActive(true);
				Track02_Day.SetActive(false);
				timer = 200;
				
			} 
		    else if (PlayerPrefs.GetInt("LevelSelDB") == 15)
		    {
			
				Track01.SetActive(false);
				Track02.SetActive(true);
				Track04.SetActive(false);
				OffRoadTrack.SetActive(false);
				Track02_Day.SetActive(true);
				Track02_Night.SetActive(false);
				timer = 240;
				
			} 
		    else if (PlayerPrefs.GetInt("LevelSelDB") == 16)
		    {
			
				Track01.SetActive(true);
				Track02.SetActive(false);
				Track04.SetActive(false);
				OffRoadTrack.SetActive(false);
				Track01_Night.SetActive(true);
				Track01_Day.SetActive(false);
				timer = 240;
				
			} 
		    else if (PlayerPrefs.GetInt("LevelSelDB") == 17)
		    {

				Track01.SetActive(false);
				Track02.SetActive(false);
				Track04.SetActive(true);
				OffRoadTrack.SetActive(false);
				Track04_Day.SetActive(true);
				Track04_Night.SetActive(false);
				timer = 240;
				
			} 
		    else if (PlayerPrefs.GetInt("LevelSelDB") == 18)
		    {
			
				Track01.SetActive(false);
				Track02.SetActive(false);
				Track04.SetActive(false);
				OffRoadTrack.SetActive(true);
				OffRoadTrack_Summer.SetActive(true);
				OffRoadTrack_Winter.SetActive(false);
				OffRoadTrack_Autmn.SetActive(false);
				timer = 180;
				
			} 
		    else if (PlayerPrefs.GetInt("LevelSelDB") == 19)
		    {
			
				Track01.SetActive(false);
				Track02.SetActive(false);
				Track04.SetActive(true);
				OffRoadTrack.SetActive(false);
				Track04_Night.SetActive(true);
				Track04_Day.SetActive(false);
				timer = 180;
				
			} 
		    else if (PlayerPrefs.GetInt("LevelSelDB") == 20)
		    {
			
				Track01.SetActive(false);
				Track02.SetActive(false);
				Track04.SetActive(false);
				OffRoadTrack.SetActive(true);
				OffRoadTrack_Winter.SetActive(true);
				OffRoadTrack_Summer.SetActive(false);
				OffRoadTrack_Autmn.SetActive(false);
				timer = 180;
				
			}

		} else if (PlayerPrefs.GetInt("ModeDB") == 1) {

			// Drift mode: Drift physics, no traffic, and the same track-to-level layout as chase
			// with different countdowns.
			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift; //Drift

			// Traffic is turned off for every track in drift levels.
			Track01_Traffic.SetActive(false);
			Track02_Traffic.SetActive (false);
			Track04_Traffic.SetActive (false);
			OffRoadTrack_Traffic.SetActive (false);

			//DRIFT LEVELS
			if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 1) {

				// Drift countdowns rise from 100 s at level 1 to 600 s at level 20, so the badge
				// thresholds derived in Start grow with them.
				Track01.SetActive (true);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track01_Day.SetActive (true);
				Track01_Night.SetActive (false);
				timer = 100;

			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 2)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (true);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track02_Night.SetActive (true);
				Track02_Day.SetActive (false);
				timer = 120;
			
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 3)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (true);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track02_Day.SetActive (true);
				Track02_Night.SetActive (false);
				timer = 140;
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 4)
		    {
			
				Track01.SetActive (true);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track01_Night.SetActive (true);
				Track01_Day.SetActive (false);
				timer = 160;
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 5)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Day.SetActive (true);
				Track04_Night.SetActive (false);
				timer = 180;
			} 
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 6)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
				OffRoadTrack_Summer.SetActive (true);
				OffRoadTrack_Winter.SetActive (false);
				OffRoadTrack_Autmn.SetActive (false);
				timer = 200;
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 7)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Night.SetActive (true);
				Track04_Day.SetActive (false);
				timer = 250;
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 8)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
				OffRoadTrack_Winter.SetActive (true);
				OffRoadTrack_Summer.SetActive (false);
				OffRoadTrack_Autmn.SetActive (false);
				timer = 300;
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 9)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Day.SetActive (true);
				Track04_Night.SetActive (false);
				timer = 320;
			} 
		    else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 10)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
				OffRoadTrack_Autmn.SetActive (true);
				OffRoadTrack_Winter.SetActive (false);
				OffRoadTrack_Summer.SetActive (false);
				timer = 350;
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 11)
		    {
			
				Track01.SetActive (true);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track01_Day.SetActive (false);
				Track01_Night.SetActive (true);
				timer = 380;
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 12)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Day.SetActive (true);
				Track04_Night.SetActive (false);
				timer = 400;
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 13)
		    {

				Track01.SetActive (true);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track01_Day.SetActive (true);
				Track01_Night.SetActive (false);
				timer = 420;
				
			}
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 14)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (true);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track02_Night.SetActive (true);
				Track02_Day.SetActive (false);
				timer = 450;
				
			}
		    else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 15)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (true);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track02_Day.SetActive (true);
				Track02_Night.SetActive (false);
				timer = 480;
				
			} 
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 16)
		    {
			
				Track01.SetActive (true);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
				Track01_Night.SetActive (true);
				Track01_Day.SetActive (false);
				timer = 500;
				
			} 
		    else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 17)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Day.SetActive (true);
				Track04_Night.SetActive (false);
				timer = 520;
				
			} 
		    else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 18)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
				OffRoadTrack_Summer.SetActive (true);
				OffRoadTrack_Winter.SetActive (false);
				OffRoadTrack_Autmn.SetActive (false);
				timer = 540;
				
			} 
		    else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 19)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (true);
				OffRoadTrack.SetActive (false);
				Track04_Night.SetActive (true);
				Track04_Day.SetActive (false);
				timer = 560;
				
			} 
		    else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 20)
		    {
			
				Track01.SetActive (false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
				OffRoadTrack_Winter.SetActive (true);
				OffRoadTrack_Summer.SetActive (false);
				OffRoadTrack_Autmn.SetActive (false);
				timer = 600;
				
			}

		}
      else if(PlayerPrefs.GetInt("ModeDB")==2)
        {
            // Free ride has no countdown or score, so their HUD elements are hidden. Update has no
            // branch for this mode, so timer never changes.
            TimerButton.SetActive(false);
            GameScoreButton.SetActive(false);

	       Track01_Traffic.SetActive(true);
	       Track02_Traffic.SetActive (true);
	       Track04_Traffic.SetActive (true);
	       OffRoadTrack_Traffic.SetActive (true);

			// Free ride uses Simulator physics whatever the CarPhyDB preference holds.
			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Simulator;

			if (PlayerPrefs.GetInt("FreeRideLevelSelDB") == 1)
			{
                    
                    Track01.SetActive(true);
                    Track02.SetActive(false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
                // The integer overload of Random.Range excludes its upper bound, so rand01 is 0 or
                // 1 and day or night is picked with equal chance on each load.
                int rand01 = Random.Range(0, 2);
				if (rand01==0)
				{
					Track01_Day.SetActive(true);
					Track01_Night.SetActive(false);
				}
				else
				{
					Track01_Day.SetActive(false);
					Track01_Night.SetActive(true);
				}
                    
			}
			if (PlayerPrefs.GetInt("FreeRideLevelSelDB") == 2)
			{
					
					Track01.SetActive(false);
					Track02.SetActive(true);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (false);
                int rand01 = Random.Range(0, 2);
				if (rand01==0)
				{
					Track02_Day.SetActive(true);
					Track02_Night.SetActive(false);
				}
				else
				{
					Track02_Day.SetActive(false);
					Track02_Night.SetActive(true);
				}
                    
			}
			if (PlayerPrefs.GetInt("FreeRideLevelSelDB") == 3)
			{
					Track01.SetActive(false);
					Track02.SetActive(false);
					Track04.SetActive(true);
				OffRoadTrack.SetActive (false);
                int rand01 = Random.Range(0, 2);
				if (rand01==0)
				{
					Track04_Day.SetActive(true);
					Track04_Night.SetActive(false);
				}
				else
				{
					Track04_Day.SetActive(false);
					Track04_Night.SetActive(true);
				}
			}
			if (PlayerPrefs.GetInt("FreeRideLevelSelDB") == 4)
			{
                Track01.SetActive(false);
				Track02.SetActive (false);
				Track04.SetActive (false);
				OffRoadTrack.SetActive (true);
                // Upper bound 3 gives 0, 1 or 2: summer, winter or autumn, each equally likely.
                int rand01 = Random.Range(0, 3);
				if (rand01==0)
				{
					OffRoadTrack_Summer.SetActive(true);
					OffRoadTrack_Winter.SetActive(false);
					OffRoadTrack_Autmn.SetActive(false);
				}
				else if (rand01==1)
				{
					OffRoadTrack_Summer.SetActive(false);
					OffRoadTrack_Winter.SetActive(true);
					OffRoadTrack_Autmn.SetActive(false);
				}
				else
				{
					OffRoadTrack_Summer.SetActive(false);
					OffRoadTrack_Winter.SetActive(false);
					OffRoadTrack_Autmn.SetActive(true);
				}
                  
			}


		}
		else if(PlayerPrefs.GetInt("ModeDB")==3)
		{
            //Destruction Mode
            City.SetActive(true);

			// Destruction physics comes from the CarPhyDB preference: 0 SemiArcade, 1 Racing, 2
			// Drift, 3 Fun. Any other value leaves the behavior type at whatever RCC_Settings
			// already holds.
			if (PlayerPrefs.GetInt("CarPhyDB") == 0)
			{
				RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade;
			}
            else if (PlayerPrefs.GetInt("CarPhyDB") == 1)
			{
				RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Racing;
			}
			else if (PlayerPrefs.GetInt("CarPhyDB") == 2)
			{
				RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift;
			}
			else if (PlayerPrefs.GetInt("CarPhyDB") == 3)
			{
				RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Fun;
			}

			// SeasonDB 0, 1 or 2 shows the day, night or snow city. Other values leave all three
			// variants as saved in the scene.
			if (PlayerPrefs.GetInt("SeasonDB") == 0)
			{
				City_Day.SetActive(true);
				City_Night.SetActive(false);
				City_Snow.SetActive(false);
			}
			else if (PlayerPrefs.GetInt("SeasonDB") == 1)
			{
				City_Day.SetActive(false);
				City_Night.SetActive(true);
				City_Snow.SetActive(false);
			}
			else if (PlayerPrefs.GetInt("SeasonDB") == 2)
			{
				City_Day.SetActive(false);
				City_Night.SetActive(false);
				City_Snow.SetActive(true);
			}
		}

	}

	#region GAME START FUNCTIONS

	/// <summary>
	/// Spawns the chosen car at the spawn point for the current mode and level, and enables that
	/// level's objects. It is called from Start before the badge thresholds are taken from timer.
	/// </summary>
	void PlayerCar_Ins_Call()
	{
        //CHASE LEVELS
        if (PlayerPrefs.GetInt("ModeDB") == 0)
        {
        	
        // Chase level n spawns the CarSelDB car at PlayerInsPoint[n-1] and enables Level_n; for
        // example, level 7 uses index 6 and Level_7.
        if (PlayerPrefs.GetInt("LevelSelDB") == 1)
		    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[0].transform.position, PlayerInsPoint[0].transform.rotation);

				Level_1.SetActive (true);
                
                }
                else if (PlayerPrefs.GetInt("LevelSelDB") == 2)
		    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[1].transform.position, PlayerInsPoint[1].transform.rotation);

				Level_2.SetActive (true);

                }
                else if (PlayerPrefs.GetInt("LevelSelDB") == 3)
			{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[2].transform.position, PlayerInsPoint[2].transform.rotation);

				Level_3.SetActive (true);

			}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 4)
			{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[3].transform.position, PlayerInsPoint[3].transform.rotation);

				Level_4.SetActive (true);

			}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 5)
			{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[4].transform.position, PlayerInsPoint[4].transform.rotation);

					Level_5.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 6)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[5].transform.position, PlayerInsPoint[5].transform.rotation);

					Level_6.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 7)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[6].transform.position, PlayerInsPoint[6].transform.rotation);

					Level_7.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 8)
				{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[7].transform.position, PlayerInsPoint[7].transform.rotation);

				Level_8.SetActive (true);
                   
                    }
			else if (PlayerPrefs.GetInt("LevelSelDB") == 9)
				{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[8].transform.position, PlayerInsPoint[8].transform.rotation);

					Level_9.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 10)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[9].transform.position, PlayerInsPoint[9].transform.rotation);

					Level_10.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 11)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[10].transform.position, PlayerInsPoint[10].transform.rotation);
				Level_11.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 12)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[11].transform.position, PlayerInsPoint[11].transform.rotation);

				Level_12.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 13)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[12].transform.position, PlayerInsPoint[12].transform.rotation);

				Level_13.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 14)
				{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[13].transform.position, PlayerInsPoint[13].transform.rotation);
					Level_14.SetActive (true);
                    }
                else if (PlayerPrefs.GetInt("LevelSelDB") == 15)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[14].transform.position, PlayerInsPoint[14].transform.rotation);

					Level_15.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 16)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[15].transform.position, PlayerInsPoint[15].transform.rotation);
					
					Level_16.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 17)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[16].transform.position, PlayerInsPoint[16].transform.rotation);

				Level_17.SetActive (true);
                    
				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 18)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[17].transform.position, PlayerInsPoint[17].transform.rotation);

					Level_18.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 19)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[18].transform.position, PlayerInsPoint[18].transform.rotation);
					
					Level_19.SetActive (true);

				}
                else if (PlayerPrefs.GetInt("LevelSelDB") == 20)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[19].transform.position, PlayerInsPoint[19].transform.rotation);
				Level_20.SetActive (true);

				}

				// Runs for every chase load, including a LevelSelDB that matched no branch above,
				// in which case no car is spawned.
				Helicopter.SetActive (true);

            }
            //DRIFT LEVELS
            else if (PlayerPrefs.GetInt("ModeDB") == 1)
            {

            // Drift levels reuse the chase spawn points (level n uses index n-1) and enable no
            // level objects.
            if (PlayerPrefs.GetInt("DriftLevelSelDB") == 1)
		    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[0].transform.position, PlayerInsPoint[0].transform.rotation);

                }
			else if (PlayerPrefs.GetInt ("DriftLevelSelDB") == 2)
		    {
				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[1].transform.position, PlayerInsPoint[1].transform.rotation);

                }

			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 3)
		    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[2].transform.position, PlayerInsPoint[2].transform.rotation);

			}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 4)
			{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[3].transform.position, PlayerInsPoint[3].transform.rotation);

			}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 5)
			{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[4].transform.position, PlayerInsPoint[4].transform.rotation);

				}
				else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 6)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[5].transform.position, PlayerInsPoint[5].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 7)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[6].transform.position, PlayerInsPoint[6].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 8)
			{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[7].transform.position, PlayerInsPoint[7].transform.rotation);

			} 
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 9)
				{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[8].transform.position, PlayerInsPoint[8].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 10)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[9].transform.position, PlayerInsPoint[9].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 11)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[10].transform.position, PlayerInsPoint[10].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 12)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[11].transform.position, PlayerInsPoint[11].transform.rotation);
                }
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 13)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[12].transform.position, PlayerInsPoint[12].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 14)
			{

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[13].transform.position, PlayerInsPoint[13].transform.rotation);

			} 
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 15)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[14].transform.position, PlayerInsPoint[14].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 16)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[15].transform.position, PlayerInsPoint[15].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 17)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[16].transform.position, PlayerInsPoint[16].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 18)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[17].transform.position, PlayerInsPoint[17].transform.rotation);

				}
	              else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 19)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[18].transform.position, PlayerInsPoint[18].transform.rotation);

                }
	             else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 20)
			    {

				PlayerCar = Instantiate (PlayerCars [PlayerPrefs.GetInt ("CarSelDB")], PlayerInsPoint[19].transform.position, PlayerInsPoint[19].transform.rotation);

				}

            } 
            else if (PlayerPrefs.GetInt("ModeDB") == 2)
            {
        
			// Free ride levels 1–4 use spawn indices 0, 1, 4 and 7, the points of chase levels 1,
			// 2, 5 and 8, which Awake places on Track01, Track02, Track04 and the off-road track,
			// the same tracks free ride shows.
			if (PlayerPrefs.GetInt("FreeRideLevelSelDB") == 1)
			{
					PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[0].transform.position, PlayerInsPoint[0].transform.rotation);
			}
			else if (PlayerPrefs.GetInt("FreeRideLevelSelDB") == 2)
			{
					PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[1].transform.position, PlayerInsPoint[1].transform.rotation);
			}
			else if (PlayerPrefs.GetInt("FreeRideLevelSelDB") == 3)
			{
					PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[4].transform.position, PlayerInsPoint[4].transform.rotation);
			}
			else if (PlayerPrefs.GetInt("FreeRideLevelSelDB") == 4)
			{
					PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[7].transform.position, PlayerInsPoint[7].transform.rotation);
			}

		}
		else if(PlayerPrefs.GetInt("ModeDB")==3)
		{
			//Destruction Mode
			if (PlayerPrefs.GetInt("DesLevelSelDB") == 1)
			{
				// Destruction countdowns range from 200 s at level 1 to 550 s at level 10. Each
				// level n spawns at PlayerInsPoint[19+n] and enables Des_Level_n.
				timer = 200;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[20].transform.position, PlayerInsPoint[20].transform.rotation);
				Des_Level_1.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 2)
			{
				timer = 350;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[21].transform.position, PlayerInsPoint[21].transform.rotation);
				Des_Level_2.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 3)
			{
				timer = 380;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[22].transform.position, PlayerInsPoint[22].transform.rotation);
				Des_Level_3.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 4)
			{
				timer = 400;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[23].transform.position, PlayerInsPoint[23].transform.rotation);
				Des_Level_4.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 5)
			{
				timer = 420;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[24].transform.position, PlayerInsPoint[24].transform.rotation);
				Des_Level_5.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 6)
			{
				timer = 450;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[25].transform.position, PlayerInsPoint[25].transform.rotation);
				Des_Level_6.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 7)
			{
				timer = 500;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[26].transform.position, PlayerInsPoint[26].transform.rotation);
				Des_Level_7.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 8)
			{
				timer = 520;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[27].transform.position, PlayerInsPoint[27].transform.rotation);
				Des_Level_8.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 9)
			{
				timer = 530;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[28].transform.position, PlayerInsPoint[28].transform.rotation);
				Des_Level_9.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 10)
			{
				timer = 550;
				PlayerCar = Instantiate(PlayerCars[PlayerPrefs.GetInt("CarSelDB")], PlayerInsPoint[29].transform.position, PlayerInsPoint[29].transform.rotation);
				Des_Level_10.SetActive(true);
			}


		}

	}

	#endregion

	#region START, UPDATE, AWAKE FUNCTIONS

	// Use this for initialization
	void Start () {
       // Reset again in case a pause or a result screen in the previous scene left the global time
       // scale at 0.
       Time.timeScale = 1;
		// Stops the activity indicator that Load starts just before a scene load.
		Handheld.StopActivityIndicator();
		AudioListener.pause = false;
		// isPause is static, so without this reset a scene loaded while paused would open straight
		// into the pause dialog.
		isPause = false;

		PlayerPrefs.SetInt ("Next",0);

        // GraphicSet 3, 2 or 1 selects the quality level of the same index. Any other value,
        // including an unset key, falls to level 0.
        if (PlayerPrefs.GetInt("GraphicSet") == 3)
        {
			QualitySettings.SetQualityLevel (3);
        }
        else if (PlayerPrefs.GetInt("GraphicSet") == 2)
        {
			QualitySettings.SetQualityLevel (2);

        }
		else if (PlayerPrefs.GetInt ("GraphicSet") == 1)
        {
			QualitySettings.SetQualityLevel (1);
		}
        else
        {
			QualitySettings.SetQualityLevel (0);

        }

		// Fresh run state; BustedText is hidden until a chase clear shows it.
		LevelClear = false;
		MissionFailed = false;
		BustedText.SetActive (false);
		GamePlayButtons.SetActive (true);
		ControlsButtons.SetActive (true);

		PlayerPrefs.SetInt ("NextLevel", 0);

		minutes = 0;
		seconds = 0;
 
        // Spawns the car and, for chase, enables the level objects before the tag lookups below,
        // which only find active objects.
        PlayerCar_Ins_Call ();

        // Must follow PlayerCar_Ins_Call, which sets the destruction levels' timer. Example: timer
        // 240 gives Halftimer 96 and ThirdfHalftimer 80.
        Maxtimer = timer;
        Halftimer = timer / 2.5f;
        ThirdfHalftimer = timer / 3f;

        if (PlayerPrefs.GetInt("ModeDB") == 0)
        {
            // Replaces the inspector health bar with the one found by tag; it must exist and be
            // active after the spawn above, or Update has no bar to read.
            Healthbar = GameObject.FindGameObjectWithTag("EnemyHealthbar").GetComponent<Image>();
        }
        else if (PlayerPrefs.GetInt("ModeDB") == 1)
        {
            // Only drift mode applies the saved ControlSelect scheme here: 0 touch arrows, 1
            // steering wheel, 2 gyro, 3 joystick. Other modes keep whatever controller RCC already
            // uses.
            if (PlayerPrefs.GetInt("ControlSelect") == 0)
            {
				RCC.SetMobileController (RCC_Settings.MobileController.TouchScreen);

            }
            else if (PlayerPrefs.GetInt("ControlSelect") == 1)
            {
				RCC.SetMobileController (RCC_Settings.MobileController.SteeringWheel);

            }
            else if (PlayerPrefs.GetInt("ControlSelect") == 2)
            {
				RCC.SetMobileController (RCC_Settings.MobileController.Gyro);

            }
            else if (PlayerPrefs.GetInt("ControlSelect") == 3)
            {
				RCC.SetMobileController (RCC_Settings.MobileController.Joystick);

            }
        }

       
        // Looked up after the car is spawned, so an active object tagged Sirenn from the spawn is
        // found; this overwrites the inspector field.
        SirenSounddd = GameObject.FindGameObjectWithTag("Sirenn");

        // SirenDB 1 means muted: the siren object is disabled and the OFF button is shown. Any
        // other value plays the siren and shows the ON button.
        if (PlayerPrefs.GetInt("SirenDB") == 1)
        {
            SirenSounddd.SetActive(false);
            SirenONBtn.SetActive(false);
            SirenOFFBtn.SetActive(true);
        }
        else
        {
            SirenSounddd.SetActive(true);
            SirenONBtn.SetActive(true);
            SirenOFFBtn.SetActive(false);

        }



        // The first drift level starts with the drift music off and its OFF button shown. The
        // DriftBUTTON toggle is hidden in every mode and level.
        if (PlayerPrefs.GetInt("ModeDB") == 1)
        {
            if (PlayerPrefs.GetInt("DriftLevelSelDB") == 1)
            {
                DriftBGMusicc.SetActive(false);
                DriftBGONBtn.SetActive(false);
                DriftBGOFFBtn.SetActive(true);
                DriftBUTTON.SetActive(false);
            }
            else
            {
                DriftBUTTON.SetActive(false);
            }
        }
        else
        {
            DriftBUTTON.SetActive(false);
        }

        if (PlayerPrefs.GetInt("ModeDB") == 0)
        {
            // Analytics levels are zero-based: LevelSelDB 3 sends the event "level_start2" with
            // level_index 2.
            int rank = PlayerPrefs.GetInt("LevelSelDB") - 1;
            Analytics.CustomEvent("level_start" + rank, new Dictionary<string, object>
            {
                {"level_index" , rank},
            });
            // The tutorial appears only on level 1 while TutDB is 0. LevelUnlockSet sets TutDB to
            // 1 when level 1 is cleared, so a cleared level 1 never shows it again.
            if (PlayerPrefs.GetInt("LevelSelDB") == 1 && PlayerPrefs.GetInt("TutDB") == 0)
            {
                // Invoke runs on scaled time, so the 8 s delay stalls while the time scale is 0.
                Invoke("DelayTutorialShow", 8f);
            }
        }
        else if (PlayerPrefs.GetInt("ModeDB") == 1)
        {
            if (PlayerPrefs.GetInt("DriftLevelSelDB") == 1 && PlayerPrefs.GetInt("DriftTutDB") == 0)
            {
                Invoke("DelayTutorialShow", 8f);
            }
        }
        else if (PlayerPrefs.GetInt("ModeDB") == 3 && PlayerPrefs.GetInt("DesLevelSelDB") == 1 && PlayerPrefs.GetInt("DesTutDB") == 0)
        {
            Invoke("DelayTutorialShow", 8f);
        }

        // Last step of setup, hiding the panel that Awake showed.
        LoadingPanel.SetActive(false);

	}

	#endregion

	#region TUTORIAL
	/// <summary>
	/// Shows the tutorial panel for the current mode and then freezes time and audio. Free ride
	/// never schedules it, and Resume sets the time scale back to 1.
	/// </summary>
	void DelayTutorialShow()
    {
        if (PlayerPrefs.GetInt("ModeDB") == 0)
        {
            TutorialPanel.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("ModeDB") == 1)
        {
            DriftingTutorialPanel.SetActive(true);
        }
		else if(PlayerPrefs.GetInt("ModeDB") == 3)
		{
			DestructionTutorialPanel.SetActive(true);
		}

		AudioListener.pause = true;
		Time.timeScale = 0;

    }

	#endregion

	#region UPDATE
	// Update is called once per frame
	void Update () {
		
        // Chase: a clear comes from the enemy health bar, a failure from the countdown reaching
        // zero.
        if (PlayerPrefs.GetInt("ModeDB") == 0)
        {
			// Clamps a negative fill to 0 and marks the clear on every frame the bar stays empty.
			if (Healthbar.fillAmount <= 0)
            {
				LevelClear = true;
				Healthbar.fillAmount = 0;
            }

            // Stopping the countdown on a clear keeps timer above zero, so MissionFailed cannot
            // also fire after the chase is won.
            if (!LevelClear)
            {
				timer -= Time.deltaTime;
			}

			// The cast applies to timer before the division: 125.7 becomes 125, giving minutes 2,
			// seconds 5 and the text "02:05".
			minutes = (int)timer / 60;
			seconds = (int)timer % 60;

			TimeShow.text = string.Format ("{0:00}:{1:00}", minutes, seconds);

			// Clamping to 0 keeps the clock at "00:00". If this happens before a clear, the clear
			// block below is blocked because it requires MissionFailed to be false.
			if (timer <= 0.0f) {

				MissionFailed = true;
				timer = 0;
			}
		}
        else if (PlayerPrefs.GetInt("ModeDB") == 1)
        {
            
            // Only the chase branch sets LevelClear within this class; here the countdown stops
            // once LevelClear is true.
            if (!LevelClear)
            {
				timer -= Time.deltaTime;
            }
            minutes = (int)timer / 60;
            seconds = (int)timer % 60;
            // Above one minute the clock shows mm:ss. At 60 s or less, the format "{00}" is format
            // item 0 with no specifier, so 7.4 s shows as "7" without padding.
            if (timer > 60)
            {
                TimeShow.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                TimeShow.text = string.Format("{00}", seconds);
            }
            
			   		

			// Same end-of-time rule as chase: clamp to 0 and flag the failure.
			if (timer <= 0.0f) {
				
				MissionFailed = true;
				timer = 0;
			}
        }else if (PlayerPrefs.GetInt("ModeDB") == 3)
        {
			// Destruction keeps the same countdown and mm:ss clock as chase; free ride has no
			// branch here.
			if (!LevelClear)
			{
				timer -= Time.deltaTime;
			}

			minutes = (int)timer / 60;
			seconds = (int)timer % 60;

			TimeShow.text = string.Format("{0:00}:{1:00}", minutes, seconds);



			if (timer <= 0.0f)
			{

				MissionFailed = true;
				timer = 0;
			}

		}



		// A clear is handled only while not paused and not failed, so a failure that came first
		// wins. This block runs on every cleared frame, but the award work inside it is guarded by
		// LevelClearAD.
		if (isPause == false && MissionFailed == false && LevelClear == true) {

            
            	if(LevelClearAD){

					if (PlayerPrefs.GetInt("ModeDB") == 0)
					{

						// Badge bands use the remaining time. With timer 240 (Halftimer 96,
						// ThirdfHalftimer 80): 150 s left gives three badges and 300, 90 s gives
						// two and 100, 50 s gives one and 0. The bounds are strict, so a timer
						// equal to a threshold or 2 s or less matches no band and leaves the
						// badges and BounsScore as they were.
						if (timer > Halftimer && timer < Maxtimer)
						{
							ChaseBadge_1.SetActive(true);
							ChaseBadge_2.SetActive(true);
							ChaseBadge_3.SetActive(true);

							ChaseBadge_Dark_1.SetActive(false);
							ChaseBadge_Dark_2.SetActive(false);
							ChaseBadge_Dark_3.SetActive(false);

							BounsScore = 300;
						}

						else if (timer > ThirdfHalftimer && timer < Halftimer)
						{
							ChaseBadge_1.SetActive(true);
							ChaseBadge_2.SetActive(true);
							ChaseBadge_3.SetActive(false);

							ChaseBadge_Dark_1.SetActive(false);
							ChaseBadge_Dark_2.SetActive(false);
							ChaseBadge_Dark_3.SetActive(true);

							BounsScore = 100;
						}
						else if (timer > 2f && timer < ThirdfHalftimer)
						{
							ChaseBadge_1.SetActive(true);
							ChaseBadge_2.SetActive(false);
							ChaseBadge_3.SetActive(false);

							ChaseBadge_Dark_1.SetActive(false);
							ChaseBadge_Dark_2.SetActive(true);
							ChaseBadge_Dark_3.SetActive(true);

							BounsScore = 0;
						}


						// Chase pay-out is earned minus deducted plus bonus; for example 900
						// earned, 200 deducted and a 300 bonus give 1000. It is stored in
						// TotalCoinsDB and moved into CashDB later, by DelayMissionComplete.
						int MyEran = PlayerPrefs.GetInt("ScoreEarnedDB");
						int MyDedu = PlayerPrefs.GetInt("ScoreDeductedDB");
						int NetScore = MyEran - MyDedu;
						PlayerPrefs.SetInt("TotalCoinsDB", NetScore + BounsScore);
						BustedText.SetActive(true);

						// Writes the unlock for the next level, and may show the rating panel,
						// before the results are displayed.
						LevelUnlockSet();

						BonusScoreText.text = BounsScore.ToString();

						// Zero-based level index, as with the level_start event in Start.
						int rank = PlayerPrefs.GetInt("LevelSelDB") - 1;
						Analytics.CustomEvent("level_complete" + rank, new Dictionary<string, object>
					    {
						{"level_index" , rank},
					    });
						// Leaves 3.5 s of game time for the busted text before
						// DelayMissionComplete fills in the score texts and opens the dialog.
						Invoke("DelayMissionComplete", 3.5f);

					}
					else if (PlayerPrefs.GetInt("ModeDB") == 1)
					{                        //DRIFT LEVEL

						// With drift level 1 (timer 100, Halftimer 40, ThirdfHalftimer ≈33.3): 50
						// s left gives three badges and 300, 35 s gives two and 200, 20 s gives
						// one and 0.
						if (timer > Halftimer && timer < Maxtimer)
						{
							DriftBadge_1.SetActive(true);
							DriftBadge_2.SetActive(true);
							DriftBadge_3.SetActive(true);

							DriftBadge_Dark_1.SetActive(false);
							DriftBadge_Dark_2.SetActive(false);
							DriftBadge_Dark_3.SetActive(false);

							BounsScore = 300;
						}

						else if (timer > ThirdfHalftimer && timer < Halftimer)
						{
							DriftBadge_1.SetActive(true);
							DriftBadge_2.SetActive(true);
							DriftBadge_3.SetActive(false);

							DriftBadge_Dark_1.SetActive(false);
							DriftBadge_Dark_2.SetActive(false);
							DriftBadge_Dark_3.SetActive(true);

							BounsScore = 200;
						}
						else if (timer > 2f && timer < ThirdfHalftimer)
						{
							DriftBadge_1.SetActive(true);
							DriftBadge_2.SetActive(false);
							DriftBadge_3.SetActive(false);

							DriftBadge_Dark_1.SetActive(false);
							DriftBadge_Dark_2.SetActive(true);
							DriftBadge_Dark_3.SetActive(true);

							BounsScore = 0;
						}
						// The drift branch only shows the bonus and the dialog; it writes no coins
						// or cash here.
						LevelUnlockSet();

						DriftBonusScoreText.text = BounsScore.ToString();

						DriftLevelCompleteDialogue.SetActive(true);
					}
					else if (PlayerPrefs.GetInt("ModeDB") == 3)
					{
						//Destruction Mode
						if (timer > Halftimer && timer < Maxtimer)
						{
							// Destruction uses the chase badge objects and the same 300/100/0
							// bonus bands.
							ChaseBadge_1.SetActive(true);
							ChaseBadge_2.SetActive(true);
							ChaseBadge_3.SetActive(true);

							ChaseBadge_Dark_1.SetActive(false);
							ChaseBadge_Dark_2.SetActive(false);
							ChaseBadge_Dark_3.SetActive(false);

							BounsScore = 300;
						}

						else if (timer > ThirdfHalftimer && timer < Halftimer)
						{
							ChaseBadge_1.SetActive(true);
							ChaseBadge_2.SetActive(true);
							ChaseBadge_3.SetActive(false);

							ChaseBadge_Dark_1.SetActive(false);
							ChaseBadge_Dark_2.SetActive(false);
							ChaseBadge_Dark_3.SetActive(true);

							BounsScore = 100;
						}
						else if (timer > 2f && timer < ThirdfHalftimer)
						{
							ChaseBadge_1.SetActive(true);
							ChaseBadge_2.SetActive(false);
							ChaseBadge_3.SetActive(false);

							ChaseBadge_Dark_1.SetActive(false);
							ChaseBadge_Dark_2.SetActive(true);
							ChaseBadge_Dark_3.SetActive(true);

							BounsScore = 0;
						}


						// The unlock keys are written before the cash, so both are saved whether
						// or not the player goes on to the next level.
						LevelUnlockSet();

						BonusScoreText.text = BounsScore.ToString();
						EarnedScoreText.text = PlayerPrefs.GetInt("DesScoreDB").ToString();

						// Destruction score plus bonus; for example DesScoreDB 500 with three
						// badges shows 800, and CashDB grows by the same 800 right away rather
						// than after a delay.
						int atotalS = PlayerPrefs.GetInt("DesScoreDB") + BounsScore;
						TotalWinsScoreText.text = atotalS.ToString();
						PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB") + PlayerPrefs.GetInt("DesScoreDB") + BounsScore);

						PlayerPrefs.SetInt("LvlCompleteAdCallDB", 1);

						LevelCompleteDialogue.SetActive(true);


					}
					// Cleared after any mode branch, so even a clear in a mode without a branch
					// runs this section only once.
					LevelClearAD = false;
				} 

				// These lines repeat every frame while cleared; the HUD stays hidden and audio
				// stays paused.
				GamePlayButtons.SetActive (false);
				ControlsButtons.SetActive (false);

				AudioListener.pause = true;
				// Scheduled again on every cleared frame. The first call sets the time scale to 0
				// after 5.5 s of game time, and the later pending calls stop advancing because
				// Invoke uses scaled time.
				Invoke ("DelayPaused",5.5f);
		}

		// While paused and not failed, the pause dialog is re-shown every frame until Resume
		// clears isPause.
		if (MissionFailed == false && isPause == true) {

			PauseDialogue.SetActive (true);

			GamePlayButtons.SetActive (false);
			ControlsButtons.SetActive (false);

		}

		// While failed and not paused, the fail dialog stays up with the HUD hidden and audio
		// paused.
		if (isPause == false && MissionFailed == true) {

			LevelFailDialogue.SetActive (true);

			GamePlayButtons.SetActive (false);
			ControlsButtons.SetActive (false);

			AudioListener.pause = true;
			// The analytics event (chase only) and the LvlFailedAdCallDB flag are sent once per
			// run, whatever the number of frames spent in the failed state.
			if(GameoverAd){
				if (PlayerPrefs.GetInt("ModeDB") == 0)
				{
					int rank = PlayerPrefs.GetInt("LevelSelDB") - 1;
					Analytics.CustomEvent("level_failed" + rank, new Dictionary<string, object>
					{
						{"level_index" , rank},
					});
				}
				PlayerPrefs.SetInt("LvlFailedAdCallDB", 1);
				GameoverAd = false;
			}
			// As on a clear, the time scale reaches 0 after 1.5 s of game time, and later
			// scheduled calls stall once it does.
			Invoke ("DelayPaused",1.5f);
		}

	}

	#endregion

	#region NEXT AND LEVEL COMPLETE FUNCTIONS

	/// <summary>
	/// Advances to the next level of the current mode by reloading the same scene with a bumped
	/// level key, or loads build index 1, the scene MainMenu also loads, after the last level. Free
	/// ride has no branch, so this does nothing in mode 2 except show the loading panel and restore
	/// the time scale.
	/// </summary>
	public void Next()
	{
        
        // Restores the time scale first, because the result dialogs are shown with time frozen by
        // DelayPaused.
        LoadingPanel.SetActive(true);
		Time.timeScale = 1;

        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }
        if (PlayerPrefs.GetInt("ModeDB") == 0)
        {
            // Bumps the key while it is 20 or less: after level 20 it becomes 21, which loads
            // scene 1. Level 5 becomes 6 and the current scene reloads, so Awake and Start set up
            // level 6.
            if (PlayerPrefs.GetInt("LevelSelDB") <= 20)
            {
                PlayerPrefs.SetInt("LevelSelDB", (PlayerPrefs.GetInt("LevelSelDB") + 1));
            }
            
            // Starts the device activity indicator before the synchronous scene load; Start in the
            // next scene stops it.
            StartCoroutine(Load());
            if (PlayerPrefs.GetInt("LevelSelDB") == 21)
            {
                SceneManager.LoadScene(1);
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
           
        }
        else if (PlayerPrefs.GetInt("ModeDB") == 1)
        {
            // The same rule for drift: 21 after level 20 leaves for scene 1.
            if (PlayerPrefs.GetInt("DriftLevelSelDB") <= 20)
            {
                PlayerPrefs.SetInt("DriftLevelSelDB", (PlayerPrefs.GetInt("DriftLevelSelDB") + 1));
            }
            
            StartCoroutine(Load());
            if (PlayerPrefs.GetInt("DriftLevelSelDB") == 21)
            {
                SceneManager.LoadScene(1);
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            

        }
		else if (PlayerPrefs.GetInt("ModeDB") == 3)
		{
			// Destruction has 10 levels, so 11 after level 10 leaves for scene 1.
			if (PlayerPrefs.GetInt("DesLevelSelDB") <= 10)
			{
				PlayerPrefs.SetInt("DesLevelSelDB", (PlayerPrefs.GetInt("DesLevelSelDB") + 1));
			}

			StartCoroutine(Load());
            if (PlayerPrefs.GetInt("DesLevelSelDB") == 11)
            {
                SceneManager.LoadScene(1);
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }

		}

	}

	/// <summary>
	/// Marks the level after the current one as unlocked in the current mode by writing its key to
	/// 1. Some levels also set other flags: level 1 of each mode sets that mode's tutorial-seen
	/// key, chase levels 2 and 4 can open the rating panel, and chase levels 5, 10 and 15 set
	/// achievement keys. Keys are only written as 1, never cleared.
	/// </summary>
	void LevelUnlockSet()
	{
		if (PlayerPrefs.GetInt("ModeDB") == 0)
		{
			if (PlayerPrefs.GetInt("LevelSelDB") == 1)
			{
				// Setting TutDB here is what stops Start from scheduling the chase tutorial again.
				PlayerPrefs.SetInt("TutDB", 1);
				PlayerPrefs.SetInt("UnlockedLevel2", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 2)
			{
				PlayerPrefs.SetInt("UnlockedLevel3", 1);

				// The rating panel is offered only while RateusDB is 0; RateusPanelBtn_Click sets
				// it to 1.
				if (PlayerPrefs.GetInt("RateusDB") == 0)
				{
					RateusPanel.SetActive(true);
				}

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 3)
			{
				PlayerPrefs.SetInt("UnlockedLevel4", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 4)
			{
				PlayerPrefs.SetInt("UnlockedLevel5", 1);

				if (PlayerPrefs.GetInt("RateusDB") == 0)
				{
					RateusPanel.SetActive(true);
				}

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 5)
			{
				// Achievement key AchA is set on clearing level 5; AchB and AchC follow at levels
				// 10 and 15.
				PlayerPrefs.SetInt("AchA", 1);
				PlayerPrefs.SetInt("UnlockedLevel6", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 6)
			{
				PlayerPrefs.SetInt("UnlockedLevel7", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 7)
			{
				PlayerPrefs.SetInt("UnlockedLevel8", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 8)
			{
				PlayerPrefs.SetInt("UnlockedLevel9", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 9)
			{
				PlayerPrefs.SetInt("UnlockedLevel10", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 10)
			{
				PlayerPrefs.SetInt("UnlockedLevel11", 1);
				PlayerPrefs.SetInt("AchB", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 11)
			{
				PlayerPrefs.SetInt("UnlockedLevel12", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 12)
			{
				PlayerPrefs.SetInt("UnlockedLevel13", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 13)
			{
				PlayerPrefs.SetInt("UnlockedLevel14", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 14)
			{
				PlayerPrefs.SetInt("UnlockedLevel15", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 15)
			{
				PlayerPrefs.SetInt("UnlockedLevel16", 1);
				PlayerPrefs.SetInt("AchC", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 16)
			{
				PlayerPrefs.SetInt("UnlockedLevel17", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 17)
			{
				PlayerPrefs.SetInt("UnlockedLevel18", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 18)
			{
				PlayerPrefs.SetInt("UnlockedLevel19", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 19)
			{
				PlayerPrefs.SetInt("UnlockedLevel20", 1);

			}
			else if (PlayerPrefs.GetInt("LevelSelDB") == 20)
			{
				PlayerPrefs.SetInt("UnlockedLevel21", 1);
				// Clearing the last chase level also sets UnlockALLLevelsDB alongside the
				// UnlockedLevel21 key.
				PlayerPrefs.SetInt("UnlockALLLevelsDB", 1);
			}




		}
		else if (PlayerPrefs.GetInt("ModeDB") == 1)
		{
			if (PlayerPrefs.GetInt("DriftLevelSelDB") == 1)
			{
				// DriftTutDB stops Start from scheduling the drift tutorial again.
				PlayerPrefs.SetInt("DriftTutDB", 1);
				PlayerPrefs.SetInt("DriftUnlockedLevel2", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 2)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel3", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 3)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel4", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 4)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel5", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 5)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel6", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 6)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel7", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 7)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel8", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 8)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel9", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 9)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel10", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 10)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel11", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 11)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel12", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 12)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel13", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 13)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel14", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 14)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel15", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 15)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel16", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 16)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel17", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 17)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel18", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 18)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel19", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 19)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel20", 1);

			}
			else if (PlayerPrefs.GetInt("DriftLevelSelDB") == 20)
			{
				PlayerPrefs.SetInt("DriftUnlockedLevel21", 1);

			}
		}
		else if (PlayerPrefs.GetInt("ModeDB") == 3)
		{
			if (PlayerPrefs.GetInt("DesLevelSelDB") == 1)
			{
				// DesTutDB stops Start from scheduling the destruction tutorial again.
				PlayerPrefs.SetInt("DesTutDB", 1);
				PlayerPrefs.SetInt("DesUnlockedLevel2", 1);

			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 2)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel3", 1);
			} 
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 3)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel4", 1);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 4)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel5", 1);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 5)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel6", 1);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 6)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel7", 1);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 7)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel8", 1);

			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 8)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel9", 1);

			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 9)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel10", 1);
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 10)
			{
				PlayerPrefs.SetInt("DesUnlockedLevel11", 1);
			}
		}
    }

	#endregion

	#region RESTART AND RESUME FUNCTIONS

	/// <summary>
	/// Reloads the active scene with the same level keys, so Awake and Start rebuild the same level
	/// and reset the per-run scores.
	/// </summary>
	public void RestartLevel()
	{
		Time.timeScale = 1;
		LoadingPanel.SetActive (true);

        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }

		StartCoroutine(Load());
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

	/// <summary>
	/// Undoes PauseClick: time and audio resume, the HUD returns and the pause dialog closes.
	/// Clearing isPause last lets the next Update stop showing the pause dialog.
	/// </summary>
	public void Resume()
	{
		Time.timeScale = 1;

			AudioListener.pause = false;

			GamePlayButtons.SetActive (true);
			ControlsButtons.SetActive (true);
			PauseDialogue.SetActive (false);

        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }
			isPause = false;

	}
	#endregion

	#region ALL GAME BUTTONS
	/// <summary>
	/// Loads build index 1 with the time scale restored, so the loaded scene does not start frozen.
	/// </summary>
	public void MainMenu()
	{
        LoadingPanel.SetActive(true);
		Time.timeScale = 1;

        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }
		StartCoroutine(Load());
        SceneManager.LoadScene(1);
	}

	/// <summary>
	/// Freezes time and audio and sets the static isPause, which makes Update show the pause
	/// dialog. The click sound is played before the time scale drops to 0.
	/// </summary>
	public void PauseClick()
	{
		GamePlayButtons.SetActive (false);
		ControlsButtons.SetActive (false);

        
            AudioListener.pause = true;
        
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }
			// Flags that a pause happened by writing PauseAdCallDB as 1; this class never reads it
			// back.
			PlayerPrefs.SetInt("PauseAdCallDB",1);
			isPause = true;

			Time.timeScale = 0;
	}


	/// <summary>
	/// Only plays the click sound; the scheme itself is changed by the Controls_ methods.
	/// </summary>
	public void SteeringControlSelect()
	{
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }

	}
	public void TiltControlSelect()
	{
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }
	}
	public void TouchControlSelect()
	{
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }

	}
	#endregion

	#region Delay Mission Complete

	/// <summary>
	/// Invoked 3.5 s after a chase clear. It shows this run's earned, deducted and total coins and
	/// adds TotalCoinsDB to CashDB; for example 1000 coins on top of a saved 2500 stores 3500.
	/// </summary>
	void DelayMissionComplete()
	{
		EarnedScoreText.text = PlayerPrefs.GetInt("ScoreEarnedDB").ToString ();
		DeductedScoreText.text = PlayerPrefs.GetInt("ScoreDeductedDB").ToString ();
		TotalWinsScoreText.text = PlayerPrefs.GetInt ("TotalCoinsDB").ToString ();
		// Cash is added here rather than in Update, so it is credited only once this delayed call
		// runs, and only once per clear because LevelClearAD blocks a second scheduling.
		PlayerPrefs.SetInt("CashDB", PlayerPrefs.GetInt("CashDB")+ PlayerPrefs.GetInt("TotalCoinsDB"));
		PlayerPrefs.SetInt("LvlCompleteAdCallDB", 1);
		BustedText.SetActive(false);

		LevelCompleteDialogue.SetActive (true);


	}

    #endregion

    #region Delay Paused

    /// <summary>
    /// Target of the delayed calls from Update: freezes the game once the result dialogs have had
    /// time to play out.
    /// </summary>
    void DelayPaused()
	{
		Time.timeScale = 0;

	}
		
	#endregion
		
	#region Siren Muting Function
	/// <summary>
	/// Mutes the siren and stores SirenDB as 1, which Start reads on later loads to start muted.
	/// </summary>
	public void Siren_OffClick()
	{
        SirenSounddd.SetActive(false);
        PlayerPrefs.SetInt("SirenDB", 1);
             
        SirenONBtn.SetActive(false);
        SirenOFFBtn.SetActive(true);

		
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }

	}
	/// <summary>
	/// Unmutes the siren and stores SirenDB as 0. SirenSounddd must have been found in Start, or
	/// this call has no object to enable.
	/// </summary>
	public void Siren_ONClick()
	{        
		PlayerPrefs.SetInt("SirenDB", 0);
		SirenSounddd.SetActive(true);
       
        SirenONBtn.SetActive(true);
        SirenOFFBtn.SetActive(false);

        
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);

        }
	}
	#endregion

	#region Mobile Controls Selection

	/// <summary>
	/// Saves ControlsCounter as the ControlSelect preference, which Start reads in drift mode, and
	/// highlights the matching icon.
	/// </summary>
	void ControlsSelection()
	{
        switch (ControlsCounter)
        {
            case 0:
			PlayerPrefs.SetInt("ControlSelect", 0);

				TiltImg.sprite = ControlUnSelected;
				SteerImg.sprite = ControlUnSelected;
				ArrowImg.sprite = ControlSelected;
				JoystickImg.sprite = ControlUnSelected;
                break;

            case 1:
			PlayerPrefs.SetInt("ControlSelect", 1);

				TiltImg.sprite = ControlUnSelected;
				SteerImg.sprite = ControlSelected;
				ArrowImg.sprite = ControlUnSelected;
				JoystickImg.sprite = ControlUnSelected;
                break;

            case 2:
			PlayerPrefs.SetInt("ControlSelect", 2);

				TiltImg.sprite = ControlSelected;
				SteerImg.sprite = ControlUnSelected;
				ArrowImg.sprite = ControlUnSelected;
				JoystickImg.sprite = ControlUnSelected;
                break;

            case 3:
			PlayerPrefs.SetInt("ControlSelect", 3);

				TiltImg.sprite = ControlUnSelected;
				SteerImg.sprite = ControlUnSelected;
				ArrowImg.sprite = ControlUnSelected;
				JoystickImg.sprite = ControlSelected;
                break;

            // Any counter outside 0–3 falls back to the arrows scheme, the same as case 0.
            default:
			PlayerPrefs.SetInt("ControlSelect", 0);

				TiltImg.sprite = ControlUnSelected;
				SteerImg.sprite = ControlUnSelected;
				ArrowImg.sprite = ControlSelected;
				JoystickImg.sprite = ControlUnSelected;
                break;



        }

	}

	/// <summary>
	/// Opens the selection panel; each Controls_ method below closes it after applying a choice.
	/// </summary>
	public void Controls_SelectBtn()
	{
		ControlsSelectPanel.SetActive (true);
	}

	/// <summary>
	/// Each of these applies the RCC controller immediately, then records and highlights the
	/// choice, using the same index mapping Start uses for ControlSelect.
	/// </summary>
	public void Controls_Arrows()
	{
		RCC.SetMobileController (RCC_Settings.MobileController.TouchScreen);
		ControlsCounter = 0;
		ControlsSelection ();
		ControlsSelectPanel.SetActive (false);
	}
	public void Controls_Steering()
	{
		RCC.SetMobileController (RCC_Settings.MobileController.SteeringWheel);
		ControlsCounter = 1;
		ControlsSelection ();
		ControlsSelectPanel.SetActive (false);

	}
	public void Controls_Tilt()
	{
		RCC.SetMobileController (RCC_Settings.MobileController.Gyro);
		ControlsCounter = 2;
		ControlsSelection ();
		ControlsSelectPanel.SetActive (false);

	}
	public void Controls_Joystick()
	{
		RCC.SetMobileController (RCC_Settings.MobileController.Joystick);
		ControlsCounter = 3;
		ControlsSelection ();
		ControlsSelectPanel.SetActive (false);

	}

	/// <summary>
	/// Moves the given object back to the spawn point of the current destruction level (level n
	/// uses PlayerInsPoint[19+n]). In other modes, or for a DesLevelSelDB outside 1–10, the object
	/// is left where it is.
	/// </summary>
	public void Player_ResetPoint(GameObject PPos)
    {
		if (PlayerPrefs.GetInt("ModeDB") == 3) {

			if (PlayerPrefs.GetInt("DesLevelSelDB") == 1)
			{
				PPos.transform.position = PlayerInsPoint[20].transform.position;
				PPos.transform.rotation = PlayerInsPoint[20].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 2)
			{
				PPos.transform.position = PlayerInsPoint[21].transform.position;
				PPos.transform.rotation = PlayerInsPoint[21].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 3)
			{
				PPos.transform.position = PlayerInsPoint[22].transform.position;
				PPos.transform.rotation = PlayerInsPoint[22].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 4)
			{
				PPos.transform.position = PlayerInsPoint[23].transform.position;
				PPos.transform.rotation = PlayerInsPoint[23].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 5)
			{
				PPos.transform.position = PlayerInsPoint[24].transform.position;
				PPos.transform.rotation = PlayerInsPoint[24].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 6)
			{
				PPos.transform.position = PlayerInsPoint[25].transform.position;
				PPos.transform.rotation = PlayerInsPoint[25].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 7)
			{
				PPos.transform.position = PlayerInsPoint[26].transform.position;
				PPos.transform.rotation = PlayerInsPoint[26].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 8)
			{
				PPos.transform.position = PlayerInsPoint[27].transform.position;
				PPos.transform.rotation = PlayerInsPoint[27].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 9)
			{
				PPos.transform.position = PlayerInsPoint[28].transform.position;
				PPos.transform.rotation = PlayerInsPoint[28].transform.rotation;
			}
			else if (PlayerPrefs.GetInt("DesLevelSelDB") == 10)
			{
				PPos.transform.position = PlayerInsPoint[29].transform.position;
				PPos.transform.rotation = PlayerInsPoint[29].transform.rotation;
			}


		}
	}
	#endregion


	#region LOADING PANEL
	/// <summary>
	/// Starts the large Android activity indicator and yields once. The part before the yield runs
	/// synchronously inside StartCoroutine, so the indicator is already on when the caller loads a
	/// scene on the next line.
	/// </summary>
	IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);

		Handheld.StartActivityIndicator ();
            yield return new WaitForSeconds(0.0f);     
    }


	#endregion

	#region RATE US

	/// <summary>
	/// Opens the store page for the running platform, Android or iOS; on other platforms nothing
	/// opens. Either way the panel is marked as answered and hidden.
	/// </summary>
	public void RateusPanelBtn_Click()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL(
				"https://play.google.com/store/apps/details?id=com.cyvabex.police.car.crash");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL("https://itunes.apple.com/app/id1478848883");
		}
		// Stores RateusDB as 1 so LevelUnlockSet no longer offers the panel.
		PlayerPrefs.SetInt("RateusDB", 1);
		RateusPanel.SetActive(false);

	}

	/// <summary>
	/// Closes the panel without setting RateusDB, so it can appear again after the next chase level
	/// 2 or 4 clear.
	/// </summary>
	public void RateusPanel_Cross_Btn_Click()
	{
		RateusPanel.SetActive(false);
	}

	#endregion

	#region Drift Mode BG Music

	/// <summary>
	/// Turns the drift music off and stores DriftMusicDB as 1.
	/// </summary>
	public void DriftBG_OffClick()
	{
		DriftBGMusicc.SetActive(false);
		PlayerPrefs.SetInt("DriftMusicDB", 1);

		DriftBGONBtn.SetActive(false);
		DriftBGOFFBtn.SetActive(true);


		if (PlayerPrefs.GetString("Sound Status") == "True")
		{
			GetComponent<AudioSource>().PlayOneShot(btn_click, 1F);

		}

	}
	/// <summary>
	/// Turns the drift music on and stores DriftMusicDB as 0, swapping which toggle button is
	/// visible.
	/// </summary>
	public void DriftBG_ONClick()
	{
		PlayerPrefs.SetInt("DriftMusicDB", 0);
		DriftBGMusicc.SetActive(true);

		DriftBGONBtn.SetActive(true);
		DriftBGOFFBtn.SetActive(false);


		if (PlayerPrefs.GetString("Sound Status") == "True")
		{
			GetComponent<AudioSource>().PlayOneShot(btn_click, 1F);

		}
	}
	#endregion
}
