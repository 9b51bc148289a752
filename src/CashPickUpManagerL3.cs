/*
 * Spawns cash, slow-motion, boost and revive pickups at waypoints along a path as the lap counter
 * advances. Update polls LCM.CurrentLap every frame. The first time each lap from 1 to 8 is seen,
 * it runs that lap's placement methods. Those methods pass 1-based waypoint ranges to the
 * Instantiate helpers, which pick a random child of PathParent in the range and clone a prefab at
 * its position, shifted sideways for the left or right lane. The stored CARS_PATTERN value decides
 * whether side-lane cash goes on the left or the right lane.
 */
using UnityEngine;

public class CashPickUpManagerL3 : MonoBehaviour {
	/// <summary>
	/// Prefabs cloned by the helpers below; each must be assigned before the lap that uses it is
	/// reached.
	/// </summary>
	public GameObject CashPack;
	public GameObject SlowMotionPack;
	public GameObject BoostPack;
	public GameObject RevivePack;


	/// <summary>
	/// Its children, in hierarchy order, are the waypoints: waypoint n is child index n - 1 in
	/// every helper, so reordering the children moves every pickup.
	/// </summary>
	public GameObject PathParent;
	/// <summary>
	/// Read every frame in Update, so it must be assigned before the first frame; its CurrentLap
	/// selects which lap's layout is placed.
	/// </summary>
	public LapCountManagerCS LCM;
	/// <summary>
	/// One flag per lap, set when that lap's pickups are placed, so each layout spawns once even
	/// though CurrentLap keeps the same value for many frames. No flag is ever cleared, so seeing a
	/// lap value again places nothing.
	/// </summary>
	private bool once1, once2, once3, once4, once5, once6, once7, once8;


	void Start(){

	}

	/// <summary>
	/// The else-if chain handles at most one lap per frame and only tests the flag for the current
	/// value. If CurrentLap jumps, for example from 1 to 3, lap 2's layout is never placed. Lap
	/// values outside 1 to 8 place nothing.
	/// </summary>
	void Update(){

		if(LCM.CurrentLap == 1 && !once1){
			once1 = true;

			PlaceLap1Cash ();
			// Besides cash, lap 1 adds a slow-motion pack, lap 4 a revive pack and lap 5 a boost
			// pack; the other laps place cash only.
			PlaceLap1BoostAndSlowMotionPickUps ();
		}
		else if(LCM.CurrentLap == 2 && !once2){
			once2 = true;

			PlaceLap2Cash ();
		}
		else if(LCM.CurrentLap == 3 && !once3){
			once3 = true;

			PlaceLap3Cash ();
		}
		else if(LCM.CurrentLap == 4 && !once4){
			once4 = true;

			PlaceLap4Cash ();
			// Bounds (4, 4) always pick waypoint 4 (child index 3), and the right-lane helper
			// shifts it by -14.5 on world x.
			InstantiateRevivePackOnRightLane (4, 4);
		}
		else if(LCM.CurrentLap == 5 && !once5){
			once5 = true;

			PlaceLap5Cash ();
			PlaceLap5BoostAndSlowMotionPickUps ();
		}
		else if(LCM.CurrentLap == 6 && !once6){
			once6 = true;
			
			PlaceLap6Cash ();
		}
		else if(LCM.CurrentLap == 7 && !once7){
			once7 = true;

			PlaceLap7Cash ();
		}
		else if(LCM.CurrentLap == 8 && !once8){
			once8 = true;
			
			PlaceLap8Cash ();
		}

	}


	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so (1, 4) returns 1, 2 or 3 with
	/// equal chance. Exactly one case runs, choosing the centre, right or left lane, and the pack
	/// lands on a random waypoint from 21 to 25.
	/// </summary>
	void PlaceLap1BoostAndSlowMotionPickUps(){

		switch(Random.Range (1, 4)){
		
		case 1:
			InstantiateSlowMotionPackOnCenterLane (21, 25);
			break;

		case 2:
			InstantiateSlowMotionPackOnRightLane (21, 25);
			break;

		case 3:
			InstantiateSlowMotionPackOnLeftLane (21, 25);
			break;


		}

	}

	/// <summary>
	/// Uses the same three-way lane choice, but spawns a boost pack on waypoint 8, 9 or 10.
	/// </summary>
	void PlaceLap2BoostAndSlowMotionPickUps(){

		switch(Random.Range (1, 4)){
		
		case 1:
			InstantiateBoostPackOnCenterLane (8, 10);
			break;

		case 2:
			InstantiateBoostPackOnRightLane (8, 10);
			break;

		case 3:
			InstantiateBoostPackOnLeftLane (8, 10);
			break;
			
		}
		
	}

	/// <summary>
	/// Spawns a boost pack on waypoint 10 or 11 in a randomly chosen lane.
	/// </summary>
	void PlaceLap3BoostAndSlowMotionPickUps(){

		switch(Random.Range (1, 4)){
		
		case 1:
			InstantiateBoostPackOnCenterLane (10, 11);
			break;

		case 2:
			InstantiateBoostPackOnRightLane (10, 11);
			break;

		case 3:
			InstantiateBoostPackOnLeftLane (10, 11);
			break;
			
		}
		
	}

	/// <summary>
	/// Spawns a slow-motion pack on a random waypoint from 50 to 60 in a randomly chosen lane.
	/// </summary>
	void PlaceLap4BoostAndSlowMotionPickUps(){

		switch(Random.Range (1, 4)){

		case 1:
			InstantiateSlowMotionPackOnCenterLane (50, 60);
			break;
			
		case 2:
			InstantiateSlowMotionPackOnRightLane (50, 60);
			break;
			
		case 3:
			InstantiateSlowMotionPackOnLeftLane (50, 60);
			break;
			
		}
		
	}

	/// <summary>
	/// Spawns a boost pack on a random waypoint from 121 to 128 in a randomly chosen lane.
	/// </summary>
	void PlaceLap5BoostAndSlowMotionPickUps(){

		switch(Random.Range (1, 4)){
		
		case 1:
			InstantiateBoostPackOnCenterLane (121, 128);
			break;

		case 2:
			InstantiateBoostPackOnRightLane (121, 128);
			break;

		case 3:
			InstantiateBoostPackOnLeftLane (121, 128);
			break;
			
		}
		
	}

	/// <summary>
	/// Equal bounds (25, 25) fix the waypoint at 25, so only the lane is random.
	/// </summary>
	void PlaceLap6BoostAndSlowMotionPickUps(){

		switch(Random.Range (1, 4)){

		case 1:
			InstantiateSlowMotionPackOnCenterLane (25, 25);
			break;
			
		case 2:
			InstantiateSlowMotionPackOnRightLane (25, 25);
			break;
			
		case 3:
			InstantiateSlowMotionPackOnLeftLane (25, 25);
			break;
			
		}
		
	}

	/// <summary>
	/// Uses the same boost ranges as the lap 5 method: waypoints 121 to 128, in any of the three
	/// lanes.
	/// </summary>
	void PlaceLap7BoostAndSlowMotionPickUps(){

		switch(Random.Range (1, 4)){

		case 1:
			InstantiateBoostPackOnCenterLane (121, 128);
			break;
			
		case 2:
			InstantiateBoostPackOnRightLane (121, 128);
			break;
			
		case 3:
			InstantiateBoostPackOnLeftLane (121, 128);
			break;
			
		}
		
	}

	/// <summary>
	/// Like the lap 6 method, fixes the waypoint at 25 and only randomises the lane of the
	/// slow-motion pack.
	/// </summary>
	void PlaceLap8BoostAndSlowMotionPickUps(){

		switch(Random.Range (1, 4)){
		
		case 1:
			InstantiateSlowMotionPackOnCenterLane (25, 25);
			break;

		case 2:
			InstantiateSlowMotionPackOnRightLane (25, 25);
			break;

		case 3:
			InstantiateSlowMotionPackOnLeftLane (25, 25);
			break;
			
		}
		
	}

	/// <summary>
	/// Every cash call here passes equal bounds, so positions are fixed. For example, (6, 6) makes
	/// Random.Range(6, 7) return 6, which spawns at child 5. Only the side-lane group varies, by
	/// CARS_PATTERN.
	/// </summary>
	void PlaceLap1Cash(){

		InstantiateCashPackOnCenterLane (6, 6);
		InstantiateCashPackOnCenterLane (7, 7);
		InstantiateCashPackOnCenterLane (8, 8);
		
		// Odd patterns 1 to 9 put this group on the left lane, and even patterns 2 to 10 put it on
		// the right. Any other value, including the default 0 when the key is unset, matches
		// neither branch and skips the group. The key is read again for each comparison.
		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnLeftLane (35, 35);
			InstantiateCashPackOnLeftLane (37, 37);
			InstantiateCashPackOnLeftLane (39, 39);
			InstantiateCashPackOnLeftLane (41, 41);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnRightLane (35, 35);
			InstantiateCashPackOnRightLane (37, 37);
			InstantiateCashPackOnRightLane (39, 39);
			InstantiateCashPackOnRightLane (41, 41);
		}
		
		InstantiateCashPackOnCenterLane (91, 91);
		InstantiateCashPackOnCenterLane (93, 93);
		InstantiateCashPackOnCenterLane (95, 95);
		InstantiateCashPackOnCenterLane (97, 97);
		
	}

	/// <summary>
	/// Lap 2 places two side-lane groups around two centre runs, at 55 to 57 and 73 to 75.
	/// </summary>
	void PlaceLap2Cash(){

		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnLeftLane (37, 37);
			InstantiateCashPackOnLeftLane (38, 38);
			InstantiateCashPackOnLeftLane (39, 39);
			InstantiateCashPackOnLeftLane (40, 40);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnRightLane (37, 37);
			InstantiateCashPackOnRightLane (38, 38);
			InstantiateCashPackOnRightLane (39, 39);
			InstantiateCashPackOnRightLane (40, 40);
		}

		InstantiateCashPackOnCenterLane (55, 55);
		InstantiateCashPackOnCenterLane (56, 56);
		InstantiateCashPackOnCenterLane (57, 57);

		InstantiateCashPackOnCenterLane (73, 73);
		InstantiateCashPackOnCenterLane (74, 74);
		InstantiateCashPackOnCenterLane (75, 75);

		// This second group uses the opposite mapping from the first: even patterns go left and
		// odd go right. For any pattern from 1 to 10, the two groups in this lap therefore fall on
		// different sides.
		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnLeftLane (127, 127);
			InstantiateCashPackOnLeftLane (129, 129);
			InstantiateCashPackOnLeftLane (131, 131);
			InstantiateCashPackOnLeftLane (133, 133);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnRightLane (127, 127);
			InstantiateCashPackOnRightLane (129, 129);
			InstantiateCashPackOnRightLane (131, 131);
			InstantiateCashPackOnRightLane (133, 133);
		}
		
	}

	void PlaceLap3Cash(){

		// Here even patterns take the left lane and odd patterns the right, spaced on every second
		// waypoint from 14 to 20.
		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnLeftLane (14, 14);
			InstantiateCashPackOnLeftLane (16, 16);
			InstantiateCashPackOnLeftLane (18, 18);
			InstantiateCashPackOnLeftLane (20, 20);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnRightLane (14, 14);
			InstantiateCashPackOnRightLane (16, 16);
			InstantiateCashPackOnRightLane (18, 18);
			InstantiateCashPackOnRightLane (20, 20);
		}

		// The centre runs that follow do not depend on CARS_PATTERN and always appear.
		InstantiateCashPackOnCenterLane (33, 33);
		InstantiateCashPackOnCenterLane (35, 35);
		InstantiateCashPackOnCenterLane (37, 37);
		
		InstantiateCashPackOnCenterLane (59, 59);
		InstantiateCashPackOnCenterLane (60, 60);

		InstantiateCashPackOnCenterLane (91, 91);
		InstantiateCashPackOnCenterLane (92, 92);
		InstantiateCashPackOnCenterLane (93, 93);

		InstantiateCashPackOnCenterLane (124, 124);
		InstantiateCashPackOnCenterLane (125, 125);
		InstantiateCashPackOnCenterLane (126, 126);
		
	}

	void PlaceLap4Cash(){
		
		// Three side-lane packs on waypoints 30 to 32: left for even patterns, right for odd ones.
		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnLeftLane (30, 30);
			InstantiateCashPackOnLeftLane (31, 31);
			InstantiateCashPackOnLeftLane (32, 32);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnRightLane (30, 30);
			InstantiateCashPackOnRightLane (31, 31);
			InstantiateCashPackOnRightLane (32, 32);
		}

		// Centre runs at 60 to 64 (every second waypoint), then 103 to 105, 113 to 115 and 135 to
		// 137.
		InstantiateCashPackOnCenterLane (60, 60);
		InstantiateCashPackOnCenterLane (62, 62);
		InstantiateCashPackOnCenterLane (64, 64);

		InstantiateCashPackOnCenterLane (103, 103);
		InstantiateCashPackOnCenterLane (104, 104);
		InstantiateCashPackOnCenterLane (105, 105);
		
		InstantiateCashPackOnCenterLane (113, 113);
		InstantiateCashPackOnCenterLane (114, 114);
		InstantiateCashPackOnCenterLane (115, 115);

		InstantiateCashPackOnCenterLane (135, 135);
		InstantiateCashPackOnCenterLane (136, 136);
		InstantiateCashPackOnCenterLane (137, 137);
		
	}

	/// <summary>
	/// Lap 5 opens with a fixed centre run before its side-lane group.
	/// </summary>
	void PlaceLap5Cash(){
		
		InstantiateCashPackOnCenterLane (7, 7);
		InstantiateCashPackOnCenterLane (8, 8);
		InstantiateCashPackOnCenterLane (9, 9);

		// Unlike lap 1, odd patterns take the right lane here and even patterns the left.
		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnRightLane (22, 22);
			InstantiateCashPackOnRightLane (23, 23);
			InstantiateCashPackOnRightLane (24, 24);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnLeftLane (22, 22);
			InstantiateCashPackOnLeftLane (23, 23);
			InstantiateCashPackOnLeftLane (24, 24);
		}

		InstantiateCashPackOnCenterLane (60, 60);
		InstantiateCashPackOnCenterLane (61, 61);
		InstantiateCashPackOnCenterLane (62, 62);
		
		InstantiateCashPackOnCenterLane (127, 127);
		InstantiateCashPackOnCenterLane (128, 128);
		InstantiateCashPackOnCenterLane (129, 129);
		
	}

	/// <summary>
	/// Same shape as lap 5, one centre run, one side group, then one more centre run, at later
	/// waypoints.
	/// </summary>
	void PlaceLap6Cash(){
		
		InstantiateCashPackOnCenterLane (9, 9);
		InstantiateCashPackOnCenterLane (10, 10);
		InstantiateCashPackOnCenterLane (11, 11);

		// Odd patterns take the right lane, even patterns the left, on waypoints 34 to 36.
		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnRightLane (34, 34);
			InstantiateCashPackOnRightLane (35, 35);
			InstantiateCashPackOnRightLane (36, 36);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnLeftLane (34, 34);
			InstantiateCashPackOnLeftLane (35, 35);
			InstantiateCashPackOnLeftLane (36, 36);
		}

		InstantiateCashPackOnCenterLane (75, 75);
		InstantiateCashPackOnCenterLane (76, 76);
		InstantiateCashPackOnCenterLane (77, 77);
		
	}

	void PlaceLap7Cash(){

		// Both side groups in lap 7 use the same mapping, odd right and even left, so for a given
		// pattern they land on the same side.
		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnRightLane (7, 7);
			InstantiateCashPackOnRightLane (8, 8);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnLeftLane (7, 7);
			InstantiateCashPackOnLeftLane (8, 8);
		}
		
		InstantiateCashPackOnCenterLane (35, 35);
		InstantiateCashPackOnCenterLane (36, 36);
		InstantiateCashPackOnCenterLane (37, 37);

		InstantiateCashPackOnCenterLane (53, 53);
		InstantiateCashPackOnCenterLane (54, 54);
		InstantiateCashPackOnCenterLane (55, 55);

		// Second side group at waypoints 131 to 133, on the same lane as the group at 7 and 8.
		if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 1 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 3 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 5 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 7 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 9){
			InstantiateCashPackOnRightLane (131, 131);
			InstantiateCashPackOnRightLane (132, 132);
			InstantiateCashPackOnRightLane (133, 133);
		}
		else if(PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 2 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 4 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 6 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 8 || PlayerPrefs.GetInt ("CARS_PATTERN", 0) == 10){
			InstantiateCashPackOnLeftLane (131, 131);
			InstantiateCashPackOnLeftLane (132, 132);
			InstantiateCashPackOnLeftLane (133, 133);
		}
		
	}

	/// <summary>
	/// Only centre-lane cash is placed on lap 8, so CARS_PATTERN has no effect here.
	/// </summary>
	void PlaceLap8Cash(){
		
		InstantiateCashPackOnCenterLane (10, 10);
		InstantiateCashPackOnCenterLane (11, 11);
		InstantiateCashPackOnCenterLane (12, 12);
		
		InstantiateCashPackOnCenterLane (38, 38);
		InstantiateCashPackOnCenterLane (39, 39);
		InstantiateCashPackOnCenterLane (40, 40);
		
		InstantiateCashPackOnCenterLane (61, 61);
		InstantiateCashPackOnCenterLane (62, 62);
		InstantiateCashPackOnCenterLane (63, 63);

		InstantiateCashPackOnCenterLane (111, 111);
		InstantiateCashPackOnCenterLane (112, 112);
		InstantiateCashPackOnCenterLane (113, 113);
		
		InstantiateCashPackOnCenterLane (134, 134);
		InstantiateCashPackOnCenterLane (135, 135);
		InstantiateCashPackOnCenterLane (136, 136);
		
		// Extends the preceding run, so waypoints 134 to 137 carry four consecutive packs.
		InstantiateCashPackOnCenterLane (137, 137);
		
	}



	/// <summary>
	/// Random.Range(Point1, Point2 + 1) returns an int from Point1 to Point2 inclusive, and
	/// subtracting 1 turns that 1-based waypoint into a child index. For example, (21, 25) gives
	/// child index 20 to 24. Point1 must be at least 1 and Point2 no larger than PathParent's child
	/// count, or GetChild receives an out-of-range index. Pickups spawn with no rotation.
	/// </summary>
	void InstantiateCashPackOnCenterLane(int Point1, int Point2){

		//to find the specific first tile and the center [to the position of specific point]. 
		Instantiate(CashPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position, Quaternion.identity);

	}

	/// <summary>
	/// Right lane is the waypoint position plus -14.5 on world x. The offset is always along world
	/// x, whatever direction the path runs at that waypoint.
	/// </summary>
	void InstantiateCashPackOnRightLane(int Point1, int Point2){
		
		Instantiate(CashPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position + new Vector3(-14.5f, 0f, 0f), Quaternion.identity);
		
	}

	/// <summary>
	/// Mirror of the right-lane helper: +14.5 on world x.
	/// </summary>
	void InstantiateCashPackOnLeftLane(int Point1, int Point2){
		
		Instantiate(CashPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position + new Vector3(14.5f, 0f, 0f), Quaternion.identity);
		
	}


	/// <summary>
	/// Slow-motion helpers use the same waypoint pick and the same lane offsets as the cash
	/// helpers; only the cloned prefab differs.
	/// </summary>
	void InstantiateSlowMotionPackOnCenterLane(int Point1, int Point2){
	
		Instantiate(SlowMotionPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position, Quaternion.identity);
		
	}
	
	void InstantiateSlowMotionPackOnRightLane(int Point1, int Point2){
		
		Instantiate(SlowMotionPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position + new Vector3(-14.5f, 0f, 0f), Quaternion.identity);
		
	}
	
	void InstantiateSlowMotionPackOnLeftLane(int Point1, int Point2){
		
		Instantiate(SlowMotionPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position + new Vector3(14.5f, 0f, 0f), Quaternion.identity);
		
	}


	/// <summary>
	/// Boost helpers follow the same pattern with the BoostPack prefab.
	/// </summary>
	void InstantiateBoostPackOnCenterLane(int Point1, int Point2){
		
		Instantiate(BoostPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position, Quaternion.identity);
		
	}
	
	void InstantiateBoostPackOnRightLane(int Point1, int Point2){
		
		Instantiate(BoostPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position + new Vector3(-14.5f, 0f, 0f), Quaternion.identity);
		
	}
	
	void InstantiateBoostPackOnLeftLane(int Point1, int Point2){
		
		Instantiate(BoostPack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position + new Vector3(14.5f, 0f, 0f), Quaternion.identity);
		
	}


	/// <summary>
	/// Unlike the other centre-lane helpers, this adds 5 on world z instead of spawning exactly on
	/// the waypoint.
	/// </summary>
	void InstantiateRevivePackOnCenterLane(int Point1, int Point2){
		
		Instantiate(RevivePack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position + new Vector3(0f, 0f, 5f), Quaternion.identity);
		
	}
	
	/// <summary>
	/// Uses the usual -14.5 x shift for the right lane, with no z offset.
	/// </summary>
	void InstantiateRevivePackOnRightLane(int Point1, int Point2){
		
		Instantiate(RevivePack, PathParent.transform.GetChild(Random.Range(Point1, Point2 + 1) - 1).transform.position + new Vector3(-14.5f, 0f, 0f), Quaternion.identity);
		
	}



}
