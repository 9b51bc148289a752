/*
 * Drives the player's mount each frame. Awake and Start read the OPPONENT_CAR preference to pick
 * the visible car model and tune its speeds, and Awake's raise must run before Start's
 * activateAcquiredPlayer, which adds a per-car bonus and fixes OrignalMaxSpeed. After a 3.8 s
 * start delay, Update eases CurrentSpeed and hands it to the hoMove mover, and the
 * LEVEL_FAILED_REASON preference decides whether the car speeds up or slows. Swipes from Swiper2
 * change CarLane through Lane_Changer or start a jump paid for through PFMCS.
 */
using UnityEngine;

public class PlayerCarAI_CS : MonoBehaviour 
{
	public PlayerCarAI_CS instance ;
	public SwipeCS Swiper2;
	public SwipeCS_Tutorial SwiperT;
	public int CarLane;
	public LaneChangerCS Lane_Changer;
	public hoMove PlayerCarMover;
	public GameObject PlayerCar1 ;
	public GameObject PlayerCar2 ;
	public GameObject PlayerCar3 , PlayerCar4 , PlayerCar5 , PlayerCar6 ;
	public GameObject Player_empty ;
	public float MaxSpeed = 50 ;
	public float CurrentSpeed = 10 ;
	public CollisionDetectorCS CD;
	public bool Crash_Car ;
	public float BoostSpeed_ = 100;
	public bool StartMove = true;
	public GameObject straightSkidMarks;
	public bool AtTurn;
	public bool HorseCollided;
	private bool PUSH = false;
	public PlayerFuelManagerCS PFMCS;
	public static int counter = 0 ;
	float PushSpeed = 50;
	float OrignalMaxSpeed = 50;
	int player_carNumber = 0 ;
	bool isStart_race = false;

	void Awake () 
	{
		get_player_number ();
	}

	/// <summary>
	/// Reads OPPONENT_CAR as the car index; PushSpeed is taken from MaxSpeed before the per-car
	/// raise. With the default MaxSpeed 50, case 2 gives PushSpeed 56 and MaxSpeed 50.8.
	/// </summary>
	void get_player_number()
	{
		switch (PlayerPrefs.GetInt ("OPPONENT_CAR", 0))
		{
		case 0:
			player_carNumber = 0 ;
			PushSpeed =  MaxSpeed + 3f;
			OrignalMaxSpeed = MaxSpeed;
			break; 
		case 1:
			player_carNumber = 1 ;
			PushSpeed =  MaxSpeed + 3f;
			MaxSpeed += 0.3f;
			OrignalMaxSpeed = MaxSpeed;
			break; 
		case 2:
			player_carNumber = 2 ;
			PushSpeed =  MaxSpeed + 6f;
			MaxSpeed += 0.8f;
			OrignalMaxSpeed = MaxSpeed;
			break; 
		case 3:
			player_carNumber = 3 ;
			PushSpeed =  MaxSpeed + 10f;
			MaxSpeed  += 1;
			OrignalMaxSpeed = MaxSpeed;
			break; 
		case 4:
			player_carNumber = 4 ;
			PushSpeed =  MaxSpeed + 15f;
			MaxSpeed += 1.5f;
			OrignalMaxSpeed = MaxSpeed;
			break; 
		case 5:
			player_carNumber = 5 ;
			PushSpeed =  MaxSpeed + 18f;
			MaxSpeed += 2f;
			OrignalMaxSpeed = MaxSpeed;
			break; 
		case 6:
			player_carNumber = 6 ;
			PushSpeed =  MaxSpeed + 20f;
			MaxSpeed += 2.5f;
			OrignalMaxSpeed = MaxSpeed;
			break; 
		// The default leaves OrignalMaxSpeed to activateAcquiredPlayer.
		default:
			player_carNumber = 0 ;
			PushSpeed = MaxSpeed + 3f;
			break; 
		}
	}


	public void NormalSpeed()
	{
		PlayerCarMover.ChangeSpeed (MaxSpeed);
	}
	public void BoostSpeed()
	{
		PlayerCarMover.ChangeSpeed (BoostSpeed_);
	}

	public void OnPushButtonEnter()
	{
		PUSH = true;
	}
	public void OnPushButtonExit()
	{
		PUSH = false;
	}



	void Start () 
	{
		instance = this;
		// Update returns early until delaySpeed sets isStart_race, so for the first 3.8 s no speed
		// change or swipe is processed.
		Invoke ("delaySpeed", 3.8f);
		DisableAllPlayerCars ();
		activateAcquiredPlayer ();
			
		PlayerPrefs.SetString("LEVEL_FAILED_REASON", "No Reason");

		OffSkidMark ();
		
	}

	void delaySpeed()
	{
		isStart_race = true;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!isStart_race)
				return;



		// While the push button is held, MaxSpeed climbs 0.5 per frame until it reaches PushSpeed.
		// After release, MaxSpeed and CurrentSpeed both bleed 0.15 per frame until MaxSpeed is
		// back at OrignalMaxSpeed.
		if (PUSH) {
			if (MaxSpeed < PushSpeed)
				MaxSpeed += 0.5f;
		} else if (!PUSH) {
			if (MaxSpeed > OrignalMaxSpeed) {
				MaxSpeed -= 0.15f;
				CurrentSpeed -= 0.15f;
			}
		}


		// The mover only gets the new speed while both the MOTION_BLUR and SLOW_EFFECT preferences
		// read 0; otherwise CurrentSpeed keeps changing here without being applied.
		if (PlayerCarMover.speed != CurrentSpeed) {
			if (PlayerPrefs.GetInt ("MOTION_BLUR", 0) == 0) {
				if (PlayerPrefs.GetInt ("SLOW_EFFECT", 0) == 0) {
					PlayerCarMover.ChangeSpeed (CurrentSpeed);
				}
			}
		}

		// With no failure recorded, the first matching state wins. A finished level coasts down
		// 0.1 per frame, a collision caps speed at 15 and a turn holds speed near 80% of MaxSpeed.
		// Otherwise the car gains 1 per frame below half of MaxSpeed and 0.1 per frame above it.
		if (PlayerPrefs.GetString ("LEVEL_FAILED_REASON", "No Reason") == "No Reason") {
			if(LapCountManagerCS.isLevelComplete){if(CurrentSpeed >= 0.1){CurrentSpeed -= 0.1f;}}
	
			else if(HorseCollided){if(CurrentSpeed > 15){CurrentSpeed = 15;}}
				else if(AtTurn)
					{
						// With MaxSpeed 50 the threshold is 40: at 45 the speed drops 0.02 per
						// frame and at 30 it gains 1 per frame, so it settles around 40.
						if(CurrentSpeed > MaxSpeed - MaxSpeed/5)
						{CurrentSpeed -= 0.02f;} else{CurrentSpeed += 1f;}
					}
					else if(CurrentSpeed < MaxSpeed)
						{
							if(CurrentSpeed < (MaxSpeed/2))
							{
								CurrentSpeed += 1;
							}
							else
							{CurrentSpeed +=0.1f;}
	
					}
		}

		else if(PlayerPrefs.GetString ("LEVEL_FAILED_REASON" , "No Reason") == "Destroyed")
		{
			if(HorseCollided){if(CurrentSpeed > 15){CurrentSpeed = 15;}}
			else if(CurrentSpeed > 0.1f)
			{CurrentSpeed -= 0.1f;}
		}
		else{
			if(CurrentSpeed > 0.1f)
			{CurrentSpeed -= 0.1f;}
		}


	//									if swipe is right
		if (Swiper2.SwipingRight == true) 
		{
			Swiper2.SwipingRight = false ;
			Swiper2.SwipingLeft = false ;
			// CancelInvoke drops every pending timer on this component, so only the newest swipe's
			// timers run and an older offSkidFunc cannot clear counter early.
			CancelInvoke();
			Invoke ("Swiper2WaitForTouch", 0.25f);
			Invoke ("offSkidFunc",0.35f);
			// CarLane runs -1, 0, 1 from left to right; a swipe past an outer lane does nothing
			// and leaves counter unchanged.
			if(CarLane == -1)
			{Lane_Changer.PlayMovingFromLeftToMiddle();
				CarLane = 0 ;
					counter++;}
			else if(CarLane == 0)
				{
				Lane_Changer.PlayMovingFromMiddleToRight();
				CarLane = 1 ;
					counter++;}
			else if(CarLane == 1)
				{}
		
		}
		else if (Swiper2.SwipingLeft == true)
		 {
			Swiper2.SwipingRight = false ;
			Swiper2.SwipingLeft = false ;
			CancelInvoke();
			Invoke ("Swiper2WaitForTouch", 0.25f);
			Invoke ("offSkidFunc",0.35f);
			if(CarLane == -1)
			{}
			else if(CarLane == 0)
				{
				Lane_Changer.PlayMovingFromMiddleToLeft();
				CarLane = -1 ;
					counter++;
				}
			else if(CarLane == 1)
				{   
				Lane_Changer.PlayMovingFromRightToMiddle();
				CarLane = 0 ;
					counter++;
				}
		}



		// A jump needs fuel above 10 percent. The jump animation sits on the first child of the
		// car model, and indices 0 and 1 both use PlayerCar1, matching activateAcquiredPlayer.
		if(Swiper2.SwipingUp == true)
		{if(PFMCS.FuelPercentage >10)
			{
				PFMCS.OnJump();
				Invoke("SwipeUpCompleted", 0f);

				switch (PlayerPrefs.GetInt ("OPPONENT_CAR", 0)) 
				{
				case 0:
					PlayerCar1.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break; 
				case 1:
					PlayerCar1.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break; 
				case 2:
					PlayerCar2.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break; 
				case 3:
					PlayerCar3.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break; 
				case 4:
					PlayerCar4.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break; 
				case 5:
					PlayerCar5.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break; 
				case 6:
					PlayerCar6.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break; 
			}
		}
		// A swipe up on low stamina is dropped, not kept for later.
		else
		{Swiper2.SwipingUp = false;}}

		// counter holds the lane changes made since offSkidFunc last reset it, which happens 0.35
		// s after each swipe. Two changes inside that window schedule skid marks 0.15 s later.
		if(counter == 0)
	{OffSkidMark();}
		else if(counter == 2)
			{Invoke ("onSkidMarks", 0.15f);}
	
	}

	void LateUpdate()
	{
		
	
	}

	void SwipeUpCompleted()
	{
		Swiper2.SwipingUp = false;
	}
	void onSkidMarks()
	{
		ShowSkidMark();
	}


	void ShowSkidMark()
	{
	}
	
	void OffSkidMark()
	{
	}

	void offSkidFunc()
	{
		counter = 0;
	}



	void DisableAllPlayerCars()
	{
		if(PlayerCar1 != null) PlayerCar1.SetActive(false);
		if(PlayerCar2 != null) PlayerCar2.SetActive(false);
		if(PlayerCar3 != null) PlayerCar3.SetActive(false);
		if(PlayerCar4 != null) PlayerCar4.SetActive(false);
		if(PlayerCar5 != null) PlayerCar5.SetActive(false);
		if(PlayerCar6 != null) PlayerCar6.SetActive(false);

	}

	void activateAcquiredPlayer()
	{
			// The array index is player_carNumber, and slots 0 and 1 both hold PlayerCar1; a null
			// car slot falls back to Player_empty.
			GameObject[] AllCars = {(PlayerCar1!=null)?PlayerCar1:Player_empty,(PlayerCar1!=null)?PlayerCar1:Player_empty ,
				(PlayerCar2!=null)?PlayerCar2:Player_empty ,(PlayerCar3!=null)?PlayerCar3:Player_empty,
				(PlayerCar4!=null)?PlayerCar4:Player_empty ,(PlayerCar5!=null)?PlayerCar5:Player_empty ,
				(PlayerCar6!=null)?PlayerCar6:Player_empty};


		foreach(GameObject car in AllCars)
		{
			if(car == AllCars[player_carNumber])
			{ 
				car.SetActive(true);
				// For car 2, CurrentSpeed 10 becomes 14 and MaxSpeed gains 2/1.5, about 1.33. For
				// cars 4 to 6, player_carNumber/2 is integer division, so car 5 gains 2.
				CurrentSpeed =CurrentSpeed + player_carNumber*2;
				if(player_carNumber>1 && player_carNumber <= 3)
				{MaxSpeed =MaxSpeed + player_carNumber/1.5f;}
				else
				{MaxSpeed =MaxSpeed + player_carNumber/2;}
				// Releasing push bleeds back to this top speed, bonus included.
				OrignalMaxSpeed = MaxSpeed;

			}else{
				car.SetActive(false);
			}
		}
		
	}

	void Swiper2WaitForTouch()
	{
		Swiper2.wait_for_touch_again = false;
	}
}
