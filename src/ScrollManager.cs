/*
 * Snaps a scrollbar to the nearest of five stops (0, 0.25, 0.5, 0.75 and 1), easing toward that
 * stop every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollManager : MonoBehaviour 
{
 public Scrollbar SB ;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Each band closes 5 × deltaTime of the gap to its stop per frame, so 0.3 drifts to 0.25.
		// A value of exactly 0 matches no band.
		if(SB.value >0.0f && SB.value <= 0.125f)
		{
			SB.value = Mathf.Lerp(SB.value , 0.0f ,Time.deltaTime * 5);
		}
		else if(SB.value >0.125f && SB.value <= 0.36f)
		{
			SB.value = Mathf.Lerp(SB.value , 0.25f ,Time.deltaTime * 5);
		}
		else if(SB.value >0.36f && SB.value <= 0.62f)
		{
			SB.value = Mathf.Lerp(SB.value , 0.5f ,Time.deltaTime * 5);
		}
		else if(SB.value >0.62f && SB.value <= 0.865f)
		{
			SB.value = Mathf.Lerp(SB.value , 0.75f ,Time.deltaTime * 5);
		}
		else if(SB.value >0.865f && SB.value <= 1f)
		{
			SB.value = Mathf.Lerp(SB.value , 1 ,Time.deltaTime * 5);
		}
		
		
	}
}
