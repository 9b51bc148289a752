/*
 * Runs a race scene's screen states, first-run tutorial, time scale, opponent audio, ads and scene
 * loading. Each Show* method sets exactly one of the screen flags, turns on that screen's objects
 * and turns off the others, and Update reads those flags to route Escape. The tutorial is a chain
 * of delayed Invokes whose progress is stored in the "tutorial" PlayerPrefs key, and it is
 * advanced by the public disable_* and stop_pushAnim calls. Many of these Invokes run on scaled
 * time, so the order of setting Time.timeScale and scheduling them decides whether they fire.
 */
using UnityEngine;
using UnityEngine.UI;


public class Game_Manager_CS : MonoBehaviour {

	/// <summary>
	/// Set in Start to the newest manager, so it points at the current scene's instance once that
	/// scene's Start has run.
	/// </summary>
	public static Game_Manager_CS instance;

	///////////////////////////////// Objects

	public static string NextLevel_name = string.Empty;
	public GameObject PlayScreenObjects;
	public GameObject PauseScreenObjects;
	public GameObject LevelCompleteObjects;
	public GameObject LevelFailedObjects;
	public GameObject ReviveObjects;

	public GameObject swipUp;
	public GameObject swipLeftRight;
	public Animation pushAnim;
	public hoMove hoMove_Obj;
	public GameObject push_hand;
	public GameObject tutorial_complete;

	public bool Play_Screen;
	public bool Pause_Screen;
	public bool Level_Complete_Screen;
	public bool Level_Failed_Screen;
	public bool Revive_Screen;
	public bool In_App_Screen;

	private AsyncOperation loading_obj;

	public Text LoadingText;

	public GameObject LoadingObjects;
	public bool HasOpponents;
	
	public AudioSource[] opponent_horses;
	public static bool isNextLevel;

	public GameObject dust_particles;
	public GameObject[] dust_Enemy;

	private bool isGameStarted;

	public static bool isTutorial;

	/// <summary>
	/// Reads the stored tutorial step. If the key is missing, the tutorial starts and the key
	/// becomes 5. A stored 1, 2 or 3 restarts it from the left/right swipe and stores 4. A stored 4
	/// ends it. A stored 5 matches no branch, so the static isTutorial keeps the value it already
	/// had.
	/// </summary>
	void Awake () {
		if(!PlayerPrefs.HasKey("tutorial")){
			isTutorial = true;
			Invoke("enable_swipLeftRight", 6.5f);
		    PlayerPrefs.SetInt("tutorial", 5);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("tutorial") == 1 || PlayerPrefs.GetInt("tutorial") == 2 || PlayerPrefs.GetInt("tutorial") == 3){
			isTutorial = true;
			PlayerPrefs.SetInt("tutorial", 4);
			PlayerPrefs.Save();
			Invoke("enable_swipLeftRight", 7.1f);
		}else if(PlayerPrefs.GetInt("tutorial") == 4){
			isTutorial = false;
		}

		// Scenes with opponents return here, before PositionCalculator is touched. Other scenes
		// keep it enabled only in EndlessMode.
		if(HasOpponents)
		{
			return;
		}
		
		if(Application.loadedLevelName != "EndlessMode")
		{
			gameObject.GetComponent<PositionCalculator>().enabled = false;
		}
	}

	/// <summary>
	/// Second tutorial step, scheduled 4 s after disable_swipLeftRight. Movement and dust stop
	/// until disable_swipUp is called.
	/// </summary>
	private void enable_swipUp(){

		PlayerPrefs.SetInt("tutorial", 2);
		swipUp.SetActive(true);
		if(dust_particles){
			dust_particles.SetActive(false);
		}

		if(hoMove_Obj){
			hoMove_Obj.Pause();
		}
	}

	public void disable_swipUp(){
		swipUp.SetActive(false);
		Invoke("play_pushAnim", 2f);
		if(dust_particles){
			dust_particles.SetActive(true);
		}
		
		if(hoMove_Obj){
			hoMove_Obj.Resume();
		}
	}

	/// <summary>
	/// First tutorial step, stored as 1 and saved so a restart resumes the tutorial.
	/// </summary>
	private void enable_swipLeftRight(){
		PlayerPrefs.SetInt("tutorial", 1);
		PlayerPrefs.Save();
		swipLeftRight.SetActive(true);
		if(dust_particles){
			dust_particles.SetActive(false);
		}

		if(hoMove_Obj){
			hoMove_Obj.Pause();
		}
	}

	/// <summary>
	/// Called once the player has swiped. It resumes the run and schedules enable_swipUp 4 s later.
	/// </summary>
	public void disable_swipLeftRight(){
		swipLeftRight.SetActive(false);
		Invoke("enable_swipUp", 4f);
		if(dust_particles){
			dust_particles.SetActive(true);
		}

		if(hoMove_Obj){
			hoMove_Obj.Resume();
		}
	}

	/// <summary>
	/// Third step, scheduled 2 s after disable_swipUp. It holds the horse until stop_pushAnim is
	/// called.
	/// </summary>
	private void play_pushAnim(){
		PlayerPrefs.SetInt("tutorial", 3);
		PlayerPrefs.Save();
		if(dust_particles){
			dust_particles.SetActive(false);
		}
		pushAnim.Play();
		if(hoMove_Obj){
			hoMove_Obj.Pause();
		}
		if(push_hand){
			push_hand.SetActive(true);
		}
	}
	
	/// <summary>
	/// Last step. isTutorial turns false 0.2 s later, which is also when pausing stops being
	/// blocked. The completion banner appears after 2 s and hides 2.51 s after that.
	/// </summary>
	public void stop_pushAnim(){
		PlayerPrefs.SetInt("tutorial", 4);
		PlayerPrefs.Save();
		if(dust_particles){
			dust_particles.SetActive(true);
		}
		pushAnim.Stop();
		if(hoMove_Obj){
			hoMove_Obj.Resume();
		}
		Invoke("is_tutorial_", 0.2f);
		if(push_hand){
			push_hand.SetActive(false);
		}
		Invoke("enable_tutorial_com", 2f);
	}

	private void is_tutorial_(){
		isTutorial = false;
	}

	private void enable_tutorial_com(){
		if(tutorial_complete){
			tutorial_complete.SetActive(true);
		}
		Invoke("disable_tutorial_com", 2.51f);
	}

	private void disable_tutorial_com(){
		if(tutorial_complete){
			tutorial_complete.SetActive(false);
		}
	}

	/// <summary>
	/// Resets per-race state. Time.timeScale is set to 1 before the Invokes so they can elapse:
	/// dust appears at 4 s, and the play HUD at 5 s, which also sets isGameStarted.
	/// </summary>
	void Start () {

		instance = this;
		Time.timeScale = 1;
		isNextLevel = false;
		NextLevel_name = string.Empty;

		Invoke("enable_dustParticles", 4f);
		PlayScreenObjects.SetActive (false);
		Invoke("ShowPlayScreenObjects", 5f);

		PlayerPrefs.SetInt ("CURRENT_CASH", 0);
		PlayerPrefs.SetInt ("HurdlesCrossed", 0);
		mute_oppo_audios (false);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	private void enable_dustParticles(){

		if(dust_particles){
			dust_particles.SetActive(true);
		}else{
			Debug.LogError("dust particle not found");
		}

		foreach(GameObject child in dust_Enemy){
			if(child){
				child.SetActive(true);
			}else{
				Debug.LogError("enemy dust particle missing");
			}
		}
	}

	/// <summary>
	/// true pauses every opponent AudioSource and false plays each one. Null entries are skipped,
	/// and an empty array does nothing.
	/// </summary>
	private void mute_oppo_audios(bool status){

		if(opponent_horses.Length == 0)
			return;

		foreach(AudioSource source in opponent_horses){

			if(status && source){
				source.Pause();
			}else if(!status && source){
				source.Play();
			}
		}


	}

	void Update () 
	{
		// Escape is ignored until ShowPlayScreenObjects has run once. Update keeps running with
		// timeScale 0, so this still works on the pause and in-app screens.
		if (Input.GetKeyDown(KeyCode.Escape) && isGameStarted) 
		{
			if(Play_Screen)
			{
			    ShowPauseScreenObjects();
			}

			else if(Pause_Screen)
			{
			    ShowPlayScreenObjects();
			}

			else if(In_App_Screen)
			{
				ShowPlayScreenObjects();
			}
		}

		// While a scene loads asynchronously, progress is shown as a whole percent. For example,
		// progress 0.45 shows "45%". The reference is cleared once isDone is true.
		if(loading_obj!=null)
		{
			if(!loading_obj.isDone)
			{
				LoadingText.text = ""+(int)(loading_obj.progress * 100) + "%";
			}
			else
			{
				loading_obj=null;
			}
		}
	}

	public void ShowPlayScreenObjects()   // When Play button (HUD) is clicked. Game is resumed.
	{
		// A pause's freeze that is still pending would stop the resumed race.
		CancelInvoke("time0");
		// Time handling depends on the settings. With MOTION_BLUR set to 1, the scale is 1 and is
		// set to 1 again after 0.1 s. Otherwise SLOW_EFFECT set to 1 gives half speed with no
		// reset. In every other case the scale is 1 and is set to 1 again after 0.2 s.
		isGameStarted = true;
		if(PlayerPrefs.GetInt("MOTION_BLUR", 0) == 1)
		{
			Time.timeScale = 1f;
			Invoke("time1", 0.1f);
		}
		else if(PlayerPrefs.GetInt("SLOW_EFFECT", 0) == 1)
		{
			Time.timeScale = 0.5f;
		}
		else
		{
			Time.timeScale = 1;
			Invoke("time1", 0.2f);
		}
		PlayerPrefs.SetInt ("IS_PAUSED", 0);
		Play_Screen = true;
		Pause_Screen = false;
		Level_Complete_Screen = false;
		Level_Failed_Screen = false;
		Revive_Screen = false;
		In_App_Screen = false;

		if(PlayScreenObjects){
			PlayScreenObjects.SetActive (true);
		}
		PauseScreenObjects.SetActive (false);
		LevelCompleteObjects.SetActive (false);
		LevelFailedObjects.SetActive (false);
		ReviveObjects.SetActive (false);

		mute_oppo_audios (false);
		hideAdmobBanner ();
		// The large native ad is hidden now and hidden again 0.1 s later.
		Invoke ("hideLargeNativeAd", 0.1f);
		hideLargeNativeAd ();
	}

	public void ShowPauseScreenObjects()   // When Pause button (HUD) is clicked. Game is Paused.
	{
		// Pausing is refused while the tutorial runs, and Escape calls this method too.
		if(isTutorial){
			return;
		}

		mute_oppo_audios (true);
		PlayerPrefs.SetInt ("IS_PAUSED", 1);
		Play_Screen = false;
		Pause_Screen = true;
		Level_Complete_Screen = false;
		Level_Failed_Screen = false;
		Revive_Screen = false;
		In_App_Screen = false;


		PlayScreenObjects.SetActive (false);
		PauseScreenObjects.SetActive (true);
		LevelCompleteObjects.SetActive (false);
		LevelFailedObjects.SetActive (false);
		ReviveObjects.SetActive (false);
		
		// The freeze to timeScale 0 waits 0.2 s of scaled time, so the game keeps moving briefly
		// behind the pause screen. ShowPlayScreenObjects cancels it if the player resumes first.
		Invoke("time0", 0.2f);
		showAdmobBanner ();
		showlarge_NativeAd ();
		pause_ad ();
	}

	void time0(){

		Time.timeScale = 0;
	}
	void time1(){

		Time.timeScale = 1;
	}

	public void ShowLevelCompleteObjects()   // When level is successfully completed...
	{
		// The scale is forced to 1 first so the 3 s delay before the freeze can actually elapse.
		Time.timeScale = 1;
		Invoke("time0", 3);
		mute_oppo_audios (true);
		PlayerPrefs.SetInt ("IS_PAUSED", 1);
		Play_Screen = false;
		Pause_Screen = false;
		Level_Complete_Screen = true;
		Level_Failed_Screen = false;
		Revive_Screen = false;
		In_App_Screen = false;


		PlayScreenObjects.SetActive (false);
		PauseScreenObjects.SetActive (false);
		LevelCompleteObjects.SetActive (true);
		LevelFailedObjects.SetActive (false);
		ReviveObjects.SetActive (false);

		// The next scene's name depends on the current one. Level5, and any scene not listed,
		// leaves NextLevel_name empty even though isNextLevel is true. Each listed scene also sets
		// its own IS_*_LOCKED key to 1.
		isNextLevel = true;

		if(Application.loadedLevelName == "Level1")
		{
			NextLevel_name = "Level2";
			PlayerPrefs.SetInt ("IS_LEVEL2_LOCKED", 1);
		}
		else if(Application.loadedLevelName == "Level2")
		{
			NextLevel_name = "Level3";
			PlayerPrefs.SetInt ("IS_LEVEL3_LOCKED", 1);
		}
		else if(Application.loadedLevelName == "Level3")
		{
			NextLevel_name = "Level4";
			PlayerPrefs.SetInt ("IS_LEVEL4_LOCKED", 1);
		}
		else if(Application.loadedLevelName == "Level4")
		{
			NextLevel_name = "Level5";
			PlayerPrefs.SetInt ("IS_LEVEL5_LOCKED", 1);
		}
		else if(Application.loadedLevelName == "Level5")
		{
		}
		else if(Application.loadedLevelName == "Level6_N")
		{
			NextLevel_name = "Level7_N";
			PlayerPrefs.SetInt ("IS_LEVEL7_KNOCKOUT_LOCKED", 1);
		}
		else if(Application.loadedLevelName == "Level7_N")
		{
			NextLevel_name = "Level8_N";
			PlayerPrefs.SetInt ("IS_LEVEL8_KNOCKOUT_LOCKED", 1);
		}
		else if(Application.loadedLevelName == "Level8_N")
		{
			NextLevel_name = "Level9_N";
			PlayerPrefs.SetInt ("IS_LEVEL9_KNOCKOUT_LOCKED", 1);
		}

		// The key is set to 1 when it is missing or 0. Any other value is left as it is.
		if (!PlayerPrefs.HasKey("gameToMenu_admob") || PlayerPrefs.GetInt("gameToMenu_admob") == 0) {
			PlayerPrefs.SetInt("gameToMenu_admob", 1);
		}
		showAdmobBanner ();
		showlarge_NativeAd ();
		complete_ad ();
	}

	void opp0_audio(){
		mute_oppo_audios (false);
	}

	public void ShowLevelFailedObjects()   // When the horse fails to reach the finish line...
	{
		// The failed screen stays live for 5 s of scaled time before the freeze. Opponent audio is
		// played again at 4.8 s, just before that.
		Time.timeScale = 1;
		Invoke("time0", 5);
		Invoke ("opp0_audio", 4.8f);

		PlayerPrefs.SetInt ("IS_PAUSED", 1);
		Play_Screen = false;
		Pause_Screen = false;
		Level_Complete_Screen = false;
		Level_Failed_Screen = true;
		Revive_Screen = false;
		In_App_Screen = false;


		PlayScreenObjects.SetActive (false);
		PauseScreenObjects.SetActive (false);
		LevelCompleteObjects.SetActive (false);
		LevelFailedObjects.SetActive (true);
		ReviveObjects.SetActive (false);

		showAdmobBanner ();
		showlarge_NativeAd ();
		failed_ad ();
	}

	public void ShowReviveObjects()   // When Revive feature is called...
	{
		mute_oppo_audios (true);
		PlayerPrefs.SetInt ("IS_PAUSED", 1);
		Play_Screen = false;
		Pause_Screen = false;
		Level_Complete_Screen = false;
		Level_Failed_Screen = false;
		Revive_Screen = true;
		In_App_Screen = false;


		PlayScreenObjects.SetActive (false);
		PauseScreenObjects.SetActive (false);
		LevelCompleteObjects.SetActive (false);
		LevelFailedObjects.SetActive (false);
		ReviveObjects.SetActive (true);

		// The freeze is immediate. No scaled-time Invoke scheduled from here would fire until the
		// scale changes.
		Time.timeScale = 0;
	}

	public void OpenInAppInGamePlay()  // When in-game purchase button (HUD) is clicked...
	{
		// The purchase screen opens only when all four flags read 0, so it cannot open over a
		// pause or end screen.
		if ((PlayerPrefs.GetInt ("Playing_Start_Up_Animation", 0) == 0)&&(PlayerPrefs.GetInt ("MOTION_BLUR", 0) == 0)&&(PlayerPrefs.GetInt ("SLOW_EFFECT", 0) == 0)&&(PlayerPrefs.GetInt ("IS_PAUSED", 0) == 0)) 
		{
			ShowInAppObjects ();
		}
	}

	public void ShowInAppObjects()  // When in game purchase in clicked... Game is paused..
	{
		// All screen objects are hidden and time is frozen. Escape from this state goes through
		// ShowPlayScreenObjects.
		Time.timeScale = 0;
		PlayerPrefs.SetInt ("IS_PAUSED", 1);
		Play_Screen = false;
		Pause_Screen = false;
		Level_Complete_Screen = false;
		Level_Failed_Screen = false;
		Revive_Screen = false;
		In_App_Screen = true;
		PlayScreenObjects.SetActive (false);
		PauseScreenObjects.SetActive (false);
		LevelCompleteObjects.SetActive (false);
		LevelFailedObjects.SetActive (false);
		ReviveObjects.SetActive (false);
		if(PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0)
		   AdsManager.Instance.hideBanner();
	}

	/// <summary>
	/// The operation is stored so that Update can show its progress on LoadingText until it
	/// finishes.
	/// </summary>
	public void LoadLevelAsyn(string name){
		loading_obj = Application.LoadLevelAsync(name);
		LoadingObjects.active = true;
	}

	public void LoadLevelSelectionScene(bool isAd)  // When OK button is clicked on Exit box (opens when back button is pressed or escape key is pressed in game menu)...
	{	
		hideAdmobBanner ();
		hideLargeNativeAd ();
		LoadLevelAsyn("LevelSelection");
	}

	public void LoadModeScene(bool isAd)    // When OK button is clicked on Exit box (opens when back button is pressed or escape key is pressed in game menu)...
	{	
		hideAdmobBanner ();
		hideLargeNativeAd ();
		LoadLevelAsyn("ModeSelection");
	}

	public void LoadMenuScene()
	{	
		hideAdmobBanner ();
		hideLargeNativeAd ();
		LoadLevelAsyn("Menu");
	}

	public void restart_level(){
		LoadLevelAsyn(Application.loadedLevelName);
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	public void LoadHorseLevel1()
	{	
		LoadLevelAsyn("Level1");
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}


	public void LoadLevel1()  // Quick play horse race...
	{
		LoadLevelAsyn("Level1");
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	/// <summary>
	/// This method and LoadLevel3 to LoadLevel5 all load the LevelSelection scene and reset
	/// gameToMenu_admob to 0.
	/// </summary>
	public void LoadLevel2()
	{
		LoadLevelAsyn("LevelSelection");
		PlayerPrefs.SetInt ("gameToMenu_admob", 0);
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	public void LoadLevel3()
	{
		LoadLevelAsyn("LevelSelection");
		PlayerPrefs.SetInt ("gameToMenu_admob", 0);
		PlayerPrefs.Save ();
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	public void LoadLevel4()
	{
		LoadLevelAsyn("LevelSelection");
		PlayerPrefs.SetInt ("gameToMenu_admob", 0);
		PlayerPrefs.Save ();
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	public void LoadLevel5()
	{
		LoadLevelAsyn("LevelSelection");
		PlayerPrefs.SetInt ("gameToMenu_admob", 0);
		PlayerPrefs.Save ();
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	public void LoadKnockoutLevelSelection(){
		LoadLevelAsyn("KnockoutLevelSelection");
		PlayerPrefs.SetInt ("gameToMenu_admob", 0);
		PlayerPrefs.Save ();
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	public void KnockoutLevelSelection(){
		LoadLevelAsyn("KnockoutLevelSelection");
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	public void LoadEndlessMode()  // When 'Endless mode is selected from Mode Selection (Game Menu) ...
	{
		LoadLevelAsyn("EndlessMode");
		hideAdmobBanner ();
		hideLargeNativeAd ();
	}

	/// <summary>
	/// Ads are shown only while CAN_SHOW_ADS is 0, its default. hideAdmobBanner is the one ad call
	/// here that does not check this key.
	/// </summary>
	public void showlarge_NativeAd(){

		if (PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0)
			AdsManager.Instance.showNativeAds ("large");

	}

	public void showAdmobBanner(){
		if (PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0) {
			AdsManager.Instance.showBanner ();
		}
	}

	public void hideAdmobBanner(){
		AdsManager.Instance.hideBanner ();
	}

	public void hideLargeNativeAd(){
		if (PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0)
			AdsManager.Instance.hideLargeNativeAd ();

	}

	void pause_ad(){
		if (PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0){
			AdsManager.Instance.showUnityHeyzap();
		}
	}

	void failed_ad(){
		if (PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0){
			AdsManager.Instance.showHeyzapUnityApplovin();
		}
	}

	void complete_ad(){
		if (PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0){
			AdsManager.Instance.showUnityApplovinAdmob();
		}
	}
}
