/*
 * Runs the revive offer shown after a failure: an emptying countdown image fails the level, and
 * the revive button requests a rewarded ad. grant_revive then restores play through CDCS, spends
 * one stored revive and raises REVIVED_NOW for 0.25 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviveCancelManagerCS : MonoBehaviour 
{
	public Game_Manager_CS GMCS;
public CollisionDetectorCS CDCS ;
public Image MyImage;
public static ReviveCancelManagerCS instance ;
public Animator MyAnimator;
	void Start()
	{
		instance = this ;
		PlayerPrefs.SetInt("REVIVED_NOW", 0);

	}
void Update() 
{
// This fires on every frame while the image stays empty. The animator runs on unscaled time, so it
// keeps animating when Time.timeScale is 0.
if(MyImage.fillAmount <= 0.0f)
{
CancelRevive();
}
		MyAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
}

public void CancelRevive()
{
GMCS.ShowLevelFailedObjects();
}


	string Status = "No Value";

	void OnGUIs () 
	{
		GUI.Label (new Rect (Screen.width * 0.25f , Screen.height * 0.3f , 200f , 40f) , "Status :" + Status);
	}


	public void OnReviveButtonClicked () 
{
	AdsManager.Instance.showRewardedUnityApplovin();
}

public void grant_revive()
{
			Status = "On REvive Button Clicked";
	CDCS.OnRevive();
	PlayerPrefs.SetInt("REVIVED_NOW", 1);
	Invoke ("DisableRevivePref" , 0.25f);
	// With no stored revives, the count starts from 0 and becomes -1.
	PlayerPrefs.SetInt("REVIVE_PICKUP_NUMBERS" , PlayerPrefs.GetInt("REVIVE_PICKUP_NUMBERS",0)-1);
	GMCS.ShowPlayScreenObjects ();
}
	
	void DisableRevivePref () 
	{
		PlayerPrefs.SetInt("REVIVED_NOW", 0);
	
	}
	public void EnableRevInappdialog()
	{
		
	}
	public void DisableRevInappdialog()
	{
		
	}
	
}
