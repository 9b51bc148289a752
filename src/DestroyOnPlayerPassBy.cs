/// <summary>
/// Class \ Script name: DestroyOnPlayerPassBy 
/// Description: Destroys the attached game object once the player has passed the destroy point on the path.
/// </summary>
using UnityEngine;

public class DestroyOnPlayerPassBy : MonoBehaviour
{

	public GameObject CarLAne;
	public float DestroyTime = 2.0f;

	private bool once;
	private Transform this_transform;
	private Transform car_transform;
	private hoMove PlayerhoMove;
	/// <summary>
	/// Compared with the player's currentPoint. In laps 1 to 7, reaching or passing this waypoint
	/// schedules the object's destruction.
	/// </summary>
	public int destroy_point = 92;
	
	void Start () {
	
		this_transform = transform;

		// Update_ is invoked by name, first after one second and then every 0.5 seconds, so
		// renaming the method silently stops the checks.
		InvokeRepeating ("Update_", 1.0f, 0.5f);
		
		GameObject firstCube = GameObject.Find ("FirstCube");
		if(firstCube != null){
			PlayerhoMove = firstCube.GetComponent <hoMove>();
		}
		
		if(PlayerhoMove == null){
			Debug.LogError ("Gameobject with name FirstCube not found");
		}
		
	}

	void Update_(){
		
		// If no FirstCube with a hoMove was found, every check does nothing and the object stays.
		if(PlayerhoMove){

			switch(LapCountManagerCS.instance.CurrentLap){
			
			case 1:
				if(PlayerhoMove.currentPoint >= destroy_point && !once){
					// Set before Destroy because checks keep running until the delayed destroy
					// happens, and the flag stops them from scheduling it again.
					once = true;
					Destroy (gameObject, DestroyTime);
				}
				break;
				
			case 2:
				if(PlayerhoMove.currentPoint >= destroy_point && !once){
					once = true;
					Destroy (gameObject, DestroyTime);
				}
				break;
				
			case 3:
				if(PlayerhoMove.currentPoint >= destroy_point && !once){
					once = true;
					Destroy (gameObject, DestroyTime);
				}
				break;
				
			case 4:
				if(PlayerhoMove.currentPoint >= destroy_point && !once){
					once = true;
					Destroy (gameObject, DestroyTime);
				}
				break;
				
			case 5:
				if(PlayerhoMove.currentPoint >= destroy_point && !once){
					once = true;
					Destroy (gameObject, DestroyTime);
				}
				break;
				
			case 6:
				if(PlayerhoMove.currentPoint >= destroy_point && !once){
					once = true;
					Destroy (gameObject, DestroyTime);
				}
				break;
				
			case 7:
				if(PlayerhoMove.currentPoint >= destroy_point && !once){
					once = true;
					Destroy (gameObject, DestroyTime);
				}
				break;
				
			case 8:
				// On lap 8 this logs every half second, and this script never destroys the object.
				Debug.LogError ("Lap 8 not added");
				break;
			}
		
		}
		
	}

}
