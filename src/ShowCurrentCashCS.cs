/*
 * Shows the CURRENT_CASH preference, defaulting to 0, refreshing the text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCurrentCashCS : MonoBehaviour 
{
	public Text CashText;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		CashText.text = string.Empty +PlayerPrefs.GetInt("CURRENT_CASH",0);
		
	}
}
