/*
 * Counts the player's laps by distance to this object's position and shows the count on LApTExt. A
 * pass within 7 units adds one lap and closes the check until the car is more than 20 units away,
 * so one pass counts once. Lap-complete camera animation and sound play on passes after the first,
 * and the final-lap sound plays 1.5 s after reaching FinalLap. Race completion starts when
 * CanShowFireWorks and eliminator.complete_on_eliminate are both true. Completion and final-lap
 * state are written to PlayerPrefs, which Start resets to 0 for each race.
 */
using UnityEngine;
using UnityEngine.UI;
public class LapCountManagerCS : MonoBehaviour {
    public Transform PlayerCar;
    public static LapCountManagerCS instance = null; // check for sigleton class
    public Game_Manager_CS GMCS;
    public PositionCalculator PC;

    public bool Can_Ccheck;
    bool completionStarted;
    public int CurrentLap;
    public byte MinRequiredPosition = 3;
    public int MinHurdlesToCross = 2;

    public bool CanShowFireWorks;
    public GameObject FireWorks;

    public int FinalLap = 1;
    public Text LApTExt;
    public bool knock_out;
    public MainCamAnimationPlayerCS MCAPCS;
    void Start()
    {
        // instance is only set in Start, so code that reads LapCountManagerCS.instance before this
        // runs may still see null.
        instance = this;
        // isLevelComplete is static and keeps its value across scene loads, so it is cleared here
        // for each new race.
        isLevelComplete = false;
        EnableLapCheck();
        PlayerPrefs.SetInt("RACE_COMPLETED", 0);
        PlayerPrefs.SetInt("FINAL_LAP", 0);
    }
    void EnableLapCheck()
    {
        Can_Ccheck = true;
    }
    public GameObject LapCompleteAudio;
    public GameObject FinalLapAudio;
    public TutorialManagerNew TMN;

    public static bool isLevelComplete;

    void OnTutorialComplete()
    {
        PlayerPrefs.SetInt("RACE_COMPLETED", 1);
        isLevelComplete = true;
        MCAPCS.PlayRaceCompleteAnim();
        Invoke("ShowTutorialCompleteBox", 5f);
    }
    void OnLevelComplete()
    {
        PlayerPrefs.SetInt("RACE_COMPLETED", 1);
        isLevelComplete = true;
        MCAPCS.PlayRaceCompleteAnim();
        // Both branches schedule the level-complete box 5 s later, giving the race-complete camera
        // animation time to play, and turn on FireWorks.
        if (GMCS.HasOpponents)
        {
            Invoke("ShowLevelCompleteBox", 5f);
			FireWorks.active = true;
        }
        else if (!GMCS.HasOpponents)
        {
            Invoke("ShowLevelCompleteBox", 5f);
			FireWorks.active = true;
        }
    }

    void ShowTutorialCompleteBox()
    {
        TMN.ShowTutorialCompleteObjects();
    }
    void ShowLevelCompleteBox()
    {
        GMCS.ShowLevelCompleteObjects();
    }
    void ShowLevelFailBox()
    {
        GMCS.ShowLevelFailedObjects();
    }

    void PlayFinalLapAudio()
    {
        // Sound settings are checked when the delayed call runs, 1.5 s after the final lap starts,
        // so clearing CanPlaySound in between mutes it.
        if (PlayerPrefs.GetInt("SOUND", 0) == 1 && CanPlaySound)
        {
            FinalLapAudio.SetActive(true);
        }
    }
    public bool CanPlaySound = true;

    void Update()
    {
        // A FinalLap of 100 or more shows Endless. Otherwise, with FinalLap 3, laps 1 to 3 show
        // 1/3 to 3/3 and any further pass stays at 3/3; knockout shows only the lap number,
        // without that clamp.
        if (FinalLap >= 100)
        {
            LApTExt.text = "Endless";
        }
        else
        if (CurrentLap <= FinalLap)
        {
            if (!knock_out)
            {
               
                    LApTExt.text = CurrentLap + "/" + FinalLap;
               

            }
            else
            {
               
                    LApTExt.text = CurrentLap + string.Empty;
               

            }

        }
        else
        {
            if (!knock_out)
            {
               
                    LApTExt.text = FinalLap + "/" + FinalLap;
               

            }
            else
            {
               
                    LApTExt.text = CurrentLap + string.Empty;
               

            }
        }

        // completionStarted makes sure level completion starts only once. The tutorial level
        // finishes through OnTutorialComplete instead.
        if (CanShowFireWorks && !completionStarted && eliminator.complete_on_eliminate)
        {
            completionStarted = true;
            if (Application.loadedLevelName != "Level_Tutorial")
                Invoke("OnLevelComplete", 0);
            else
                Invoke("OnTutorialComplete", 0);
        }
        // This is written every frame while on the final lap; only Start sets it back to 0.
        if (CurrentLap == FinalLap)
        {
            PlayerPrefs.SetInt("FINAL_LAP", 1);
        }
        if (Vector3.Distance(transform.position, PlayerCar.position) <= 7f && Can_Ccheck)
        {
            Can_Ccheck = false;
            CurrentLap++;
            




                // The first pass, which takes CurrentLap from 0 to 1, plays no lap effects, and
                // passes beyond FinalLap play none either. The camera animation also needs motion
                // blur and slow effect both off.
                if(CurrentLap !=1  && CurrentLap <= FinalLap &&  PlayerPrefs.GetInt("MOTION_BLUR",0)==0 && PlayerPrefs.GetInt("SLOW_EFFECT",0)==0)
				{
					MCAPCS.PlayLapCompleteAnim();
                }





                if (CurrentLap != 1 && CurrentLap <= FinalLap && PlayerPrefs.GetInt("SOUND", 0) == 1 && CanPlaySound)
                {
                    LapCompleteAudio.SetActive(true);
                }




                // With FinalLap 1 this fires on the very first pass, even though the lap-complete
                // effects above do not.
                if (CurrentLap == FinalLap)
                {
                    Invoke("PlayFinalLapAudio", 1.5f);

                
                }
        }
        else if (Vector3.Distance(transform.position, PlayerCar.position) > 20f)
        {
            EnableLapCheck();
        }
    }
}
