/*
 * Drives the camera's Animation clips and the race start sequence. Start cross-fades into the
 * opening clip and keeps PlayerPrefs Playing_Start_Up_Animation at 1 for 3 s. With SOUND on, it
 * also shows GetReadyAudio from 2.2 to 3.4 s and LetsStartAudio from 3.3 to 5 s. Other scripts
 * trigger the boost, slow, hurdle-hit and race-complete clips through the public methods, each
 * blended in over 0.01 s.
 */
using UnityEngine;

public class MainCamAnimationPlayerCS : MonoBehaviour {
	
    public GameObject GetReadyAudio;
    public GameObject LetsStartAudio;
	void Start () {
		
		PlayRandomAnimation();
		PlayerPrefs.SetInt("Playing_Start_Up_Animation",1);
		Invoke("StartUpAnimComplete",3f);
			
        if (PlayerPrefs.GetInt("SOUND", 0) == 1)
        {
		    Invoke("PlayGetReadyAudio",2.2f);
		    Invoke("DisGetReadyAudio",3.4f);
        }
        if (PlayerPrefs.GetInt("SOUND", 0) == 1)
        {
            Invoke("PlayLetsStartAudio", 3.3f);
            Invoke("DisLetsStartAudio", 5f);
        }
		
	}
    void DisGetReadyAudio()
    {
        GetReadyAudio.SetActive(false);
    }
    void PlayGetReadyAudio()
    {
        GetReadyAudio.SetActive(true);
    }

    void DisLetsStartAudio()
    {
        LetsStartAudio.SetActive(false);
    }
    void PlayLetsStartAudio()
    {
        LetsStartAudio.SetActive(true);
    }
	void StartUpAnimComplete()
	{
		PlayerPrefs.SetInt("Playing_Start_Up_Animation",0);
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayBoostAnim()
	{
        // The boost clip is reset to normal speed before it is blended in.
        GetComponent<Animation>()["CamAnimation12_BoostNew"].speed = 1f;
        GetComponent<Animation>().CrossFade("CamAnimation12_BoostNew",0.01f);
	}
	public void PlaySlowAnim()
	{
        GetComponent<Animation>().CrossFade("CamAnimation9_Slow", 0.01f);
	}
	public void PlayHurdleHitAnimationAnim()
	{
        GetComponent<Animation>().CrossFade("CamAnimationHurdleHit", 0.01f);
	}

    public void PlayLapCompleteAnim()
    {

    }
    public void PlayRaceCompleteAnim()
    {
        // Random.Range with ints leaves out the upper bound, so this yields 1 or 2 and one of the
        // two clips always plays.
        switch (Random.Range(1, 3))
        {
            case 1:
                GetComponent<Animation>().CrossFade("CamAnimation17_RaceComplete", 0.01f);
                break;
            case 2:
                GetComponent<Animation>().CrossFade("CamAnimation18_RaceComplete2", 0.01f);
                break;
        }
    }
    public void PlayRandomAnimation()
	{
		// The clip is skipped when motion blur or slow effect is on, the same condition
		// LapCountManagerCS uses for its lap animation.
		if(PlayerPrefs.GetInt("MOTION_BLUR",0)==0 && PlayerPrefs.GetInt("SLOW_EFFECT",0)==0)
		{
			GetComponent<Animation>().CrossFade("HorseStartCamAnimation1",0.01f);
		}
	}
}
