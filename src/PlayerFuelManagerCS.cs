/*
 * Treats the fill of this object's Image as the stamina bar and shows its floored percentage in
 * FuelPercText. The bar drains over time, refills in steps while REFILL is raised and loses 0.05
 * per jump. When it empties, the level fails after 3 s unless the level is already complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerFuelManagerCS : MonoBehaviour 
{
	public static PlayerFuelManagerCS instance ;
	public RectTransform FuelBarImg;
	public float FuelConsumtionSpeed = 0.05f ;
	bool Once = false;
	public bool REFILL = false;
	public Game_Manager_CS GMCS;
	public Text FuelPercText;
	public float FuelPercentage = 0 ;
	Image img;
	float fuel_amt = 0;

	void Start () 
	{
		instance = this;
		img = gameObject.GetComponent<Image>();
	}
	
	void Update () 
	{
		 FuelPercentage = (int)(img.fillAmount*100);

		if (FuelPercentage != fuel_amt)
		{
			fuel_amt=FuelPercentage;
			FuelPercText.text = string.Empty +FuelPercentage + "%";
		}
		if(!REFILL)
		{
			if(img.fillAmount >= 0.000001f )
			{
				if(PlayerPrefs.GetInt("Showing_TUTORAIL") == 0)
				{
					// The drain is per second: at 0.05 a full bar lasts 20 s, and nothing drains
					// while Showing_TUTORAIL is nonzero.
					img.fillAmount -= FuelConsumtionSpeed * Time.deltaTime ;
				}
			}
			else{
				if(!Once)
				{Once = true;
					// Once keeps the fail timer from being scheduled again on each frame the bar
					// stays empty.
					Invoke ("ShowLevelFailBox", 3f);
					if(PlayerPrefs.GetString("LEVEL_FAILED_REASON","No Reason") == "No Reason")
					{
					 PlayerPrefs.SetString("LEVEL_FAILED_REASON", "Horse Is Tired");}
				}
			}
	 

		}else
		{
			// REFILL is one-shot: each time it is set it adds 0.05 once, and a fill above 0.95
			// snaps to 1.
			REFILL = false;

			if(img.fillAmount <= 0.95f)
			{
				img.fillAmount += 0.05f;
			}
			else if (img.fillAmount <= 1 && img.fillAmount > 0.95f)
			{
				img.fillAmount = 1f;
			}
		}

	}

	public void OnJump()
	{
		if(img.fillAmount >= 0.050001f)
		{
			if(PlayerPrefs.GetInt("Showing_TUTORAIL") == 0)
			{
				img.fillAmount -= 0.05f;
			}
		}
	}

	public void Pusing()
	{
		// Pusing and StopPusing must be paired; two Pusing calls in a row make the rate 16 times
		// the base.
		FuelConsumtionSpeed = FuelConsumtionSpeed * 4 ;
	}
	
	public void StopPusing()
	{
		FuelConsumtionSpeed = FuelConsumtionSpeed /4 ;
	}

	void ShowLevelFailBox()
	{
		if(!LapCountManagerCS.isLevelComplete)
		{
			GMCS.ShowLevelFailedObjects ();
			PlayerPrefs.SetString("LEVEL_FAILED_REASON", "Dog Is Tired");
		}
	}
}
