/*
 * Ties the engine AudioSource to the hoMove speed on the same object. Each frame, CheckAndPlay
 * sets the volume from the SOUND, pause and SLOW_EFFECT state, and play_engine_sound maps speed to
 * pitch. The sound unmutes after 4 s, and from 5 s on DecreasePitch repeatedly dips the pitch and
 * lets it recover.
 */
using UnityEngine;

public class PlayerCarSoundManagerCS : MonoBehaviour 
{
	public AudioSource CarSound;
	public float MaxVolume = 1.0f;

	public float CarMinSpeed = 100f;
	public float CarMaxSpeed = 200f;
	public float CarSoundMinPitch = 0.5f;
	public float CarSoundMaxPitch = 1.5f;
	public float val = 1 ;
	bool isSound = false ; 
	void Start () 
	{
		Invoke ("unMute_sound", 4f);
		CheckAndPlay();
		Invoke ("DecreasePitch", 5f);
		check_sound ();
	}

	void unMute_sound()
	{
		CarSound.mute = false;
	}

	void check_sound()
	{
		if (PlayerPrefs.GetInt ("SOUND", 0) == 1) 
		{
			isSound = true ;
		} 
		else 
		{
			isSound = false ;
		}
	
	}

	// Update is called once per frame
	void Update()
	{
		CheckAndPlay();
		play_engine_sound ();
	}

	void DecreasePitch()
	{
		val = 1.1f;

		// Random.Range over ints excludes 6, so every result hits a case and the dip repeats every
		// 3.5 to 5.5 s.
		switch (Random.Range (1, 6))
		{
		case 1:
			Invoke ("DecreasePitch", 5f);
			break; 
		case 2:
			Invoke ("DecreasePitch", 4.5f);
			break; 
		case 3:
			Invoke ("DecreasePitch", 4f);
			break; 
		case 4:
			Invoke ("DecreasePitch", 5.5f);
			break; 
		case 5:
			Invoke ("DecreasePitch", 3.5f);
			break; 
		}

	}

	void play_engine_sound()
	{
		// With the defaults, speed 150 maps to pitch 1.0; divided by val 1.1 that is about 0.91,
		// and val's 0.001-per-frame decay brings it back to 1.0 over about 100 frames.
		CarSound.pitch = (CarSoundMinPitch + (CarSoundMaxPitch - CarSoundMinPitch) * ((gameObject.GetComponent<hoMove>().speed - CarMinSpeed) / (CarMaxSpeed - CarMinSpeed)))/val;
		
		if(val >1.0f)
		{
			val -= 0.001f;
		}
	}
	
	
	void CheckAndPlay()
	{
		if (isSound && Time.timeScale == 0f) 
		{
			CarSound.volume = 0f;
			return;
		}

		if (isSound && !Game_Manager_CS.instance.Pause_Screen) 
		{
			if(PlayerPrefs.GetInt("SLOW_EFFECT", 0)==0)
			{
			CarSound.volume = MaxVolume;}
			else if(PlayerPrefs.GetInt("SLOW_EFFECT", 0)==1)
			{CarSound.volume = MaxVolume/3;}

		}
		else 
		{
			CarSound.volume = 0f;
		}
	}
}
