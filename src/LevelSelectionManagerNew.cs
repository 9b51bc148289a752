/*
 * Runs the level selection screen as a horizontal strip of up to six mission panels, with
 * MissionAtDisplay as the shared index. Awake picks the starting panel from
 * Game_Manager_CS.NextLevel_name. The navigation methods move the index and show or hide
 * NextButton from PlayerPrefs lock keys, and Update slides MissionObjects toward that panel's x
 * offset. Play and objectives buttons act on the same index. The isKnockOut flag switches every
 * panel between normal scenes Level1 to Level5 and knockout scenes Level6_N to Level9_N. Scene
 * loads go through LoadLevelAsyn, whose progress Update writes to LoadingText, and a first load
 * can also trigger an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelectionManagerNew : MonoBehaviour {
	public ScrollRect ScrollView;
	/// <summary>
	/// Holds the scene load under way; Update shows its progress and drops the reference once it is
	/// done.
	/// </summary>
	private AsyncOperation loading_obj;
    public Text LoadingText;
    public GameObject LoadingObjects;

    public ScrollManager SM;
    int touchState;
    Rect RectFire;
	/// <summary>
	/// These are scale limits for the scroll items in OnScroll. Shrinking bands subtract up to 1
	/// from MaxObjectSize, so they land on MinObjectSize only when the two differ by 1, as the
	/// defaults do.
	/// </summary>
	public float MaxObjectSize = 2;
	public float MinObjectSize = 1;

    //MISSION STARTS
    public GameObject MissionObjects;
    public float MissionObjectsXpos;
    public AudioClip ButtonClickSound;
    public GameObject NextButton;
    /// <summary>
    /// This is the selected mission panel, 1 to 6; navigation keeps it in that range, and Update,
    /// Play and the objectives button all key off it.
    /// </summary>
    public int MissionAtDisplay = 1;

    /// <summary>
    /// Set per scene in the inspector, it selects knockout scenes and knockout lock keys instead of
    /// the normal ones.
    /// </summary>
    [SerializeField]
    bool isKnockOut;
    public GameObject Mission1ObjectiveImages;
    public GameObject Mission2ObjectiveImages;
    public GameObject Mission3ObjectiveImages;
    public GameObject Mission4ObjectiveImages;
    public GameObject Mission5ObjectiveImages;
    public GameObject Mission6ObjectiveImages;

    /// <summary>
    /// True while an objectives panel is open; Escape then closes it instead of leaving the screen.
    /// </summary>
    public bool ShowingObjectives;

    public Texture TempTex;
    public GameObject TempLoadingBackground;
    public GameObject TempLoadingText;
	// Use this for initialization
    private void Awake()
    {
        // Update's Lerp uses Time.deltaTime and Invoke delays count scaled time, so both would
        // stall if an earlier scene left the time scale at 0.
        Time.timeScale = 1;


        // Missing keys are written as 0. Reads in this class default to 0 as well, so a missing
        // key and a written 0 behave the same here.
        if (!(PlayerPrefs.HasKey("IS_LEVEL6_KNOCKOUT_LOCKED")))
        {
            PlayerPrefs.SetInt("IS_LEVEL6_KNOCKOUT_LOCKED", 0);
        }
        if (!(PlayerPrefs.HasKey("IS_LEVEL7_KNOCKOUT_LOCKED")))
        {
            PlayerPrefs.SetInt("IS_LEVEL7_KNOCKOUT_LOCKED", 0);
        }
        if (!(PlayerPrefs.HasKey("IS_LEVEL8_KNOCKOUT_LOCKED")))
        {
            PlayerPrefs.SetInt("IS_LEVEL8_KNOCKOUT_LOCKED", 0);
        }
        
        
            // Opens on the mission named by Game_Manager_CS.NextLevel_name. Normal levels 2 to 5
            // map to panels 2 to 5, and knockout Level7_N to Level9_N map to panels 2 to 4. Any
            // other name keeps panel 1.
            if (Game_Manager_CS.NextLevel_name == "Level2")
            {
                MissionAtDisplay = 2;
            }
            else if (Game_Manager_CS.NextLevel_name == "Level3")
            {
                MissionAtDisplay = 3;
            }
            else if (Game_Manager_CS.NextLevel_name == "Level4")
            {
                MissionAtDisplay = 4;
            }
            else if (Game_Manager_CS.NextLevel_name == "Level5")
            {
                MissionAtDisplay = 5;
            }
            else
                if (Game_Manager_CS.NextLevel_name == "Level7_N")
                {
                    MissionAtDisplay = 2;
                }
                else if (Game_Manager_CS.NextLevel_name == "Level8_N")
                {
                    MissionAtDisplay = 3;
                }
                else if (Game_Manager_CS.NextLevel_name == "Level9_N")
                {
                    MissionAtDisplay = 4;
                }
        

        
    }
    private void OnDisable()
    {
        PlayerPrefs.SetInt("gameToMenu_admob", 0);
    }
    void disable_loadingObject()
    {
        LoadingObjects.SetActive(false);
    }
    public void disableAllObjectiveImages()
    {
        
        Mission1ObjectiveImages .SetActive(false);
        Mission2ObjectiveImages.SetActive(false);
        Mission3ObjectiveImages.SetActive(false);
        Mission4ObjectiveImages.SetActive(false);
        Mission5ObjectiveImages.SetActive(false);
        Mission6ObjectiveImages.SetActive(false);
        ShowingObjectives = false;
    }
    /// <summary>
    /// Every objectives panel is hidden first, so at most one is open, then the one for
    /// MissionAtDisplay is shown. ShowingObjectives still becomes true for an index outside 1 to 6,
    /// where nothing is shown.
    /// </summary>
    public void onNextButtonClicked()
    {
        switch (MissionAtDisplay)
        {
            case 1: 
                disableAllObjectiveImages();
                Mission1ObjectiveImages.SetActive(true);
                break;
            case 2:
                disableAllObjectiveImages();
                Mission2ObjectiveImages.SetActive(true);
                break;
            case 3:
                disableAllObjectiveImages();
                Mission3ObjectiveImages.SetActive(true);
                break;
            case 4:
                disableAllObjectiveImages();
                Mission4ObjectiveImages.SetActive(true);
                break;
            case 5:
                disableAllObjectiveImages();
                Mission5ObjectiveImages.SetActive(true);
                break;
            case 6:
                disableAllObjectiveImages();
                Mission6ObjectiveImages.SetActive(true);
                break;
            default:
                break;
        }
        ShowingObjectives = true;
    }
    public void onPlayButtonClicked()
    {

        
        
        // Panel n calls LoadLevel n; an index outside 1 to 6 loads nothing.
        switch (MissionAtDisplay)
        {
            case 1: LoadLevel1(); 
                break;
            case 2: LoadLevel2();
                break;
            case 3: LoadLevel3();
                break;
            case 4: LoadLevel4();
                break;
            case 5: LoadLevel5();
                break;
            case 6: LoadLevel6();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Moves one panel right, staying at 6, and sets NextButton from the target panel's lock key: 0
    /// hides it, 1 shows it, and other values leave it unchanged. For example, from panel 2 in
    /// knockout mode the target is 3 and the key read is IS_LEVEL8_KNOCKOUT_LOCKED.
    /// </summary>
    public void onRightNavigation()
    {
        switch (MissionAtDisplay)
        {
            case 1:
                MissionAtDisplay = 2;
                if (!isKnockOut)
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL2_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL2_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                else
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL7_KNOCKOUT_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL7_KNOCKOUT_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                    
                break;
            case 2:
                MissionAtDisplay = 3;
                if (!isKnockOut)
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL3_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL3_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                else
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL8_KNOCKOUT_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL8_KNOCKOUT_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                break;
            case 3:
                MissionAtDisplay = 4;
                if (!isKnockOut)
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL4_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL4_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                else
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL9_KNOCKOUT_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL9_KNOCKOUT_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                break;
            case 4:
                MissionAtDisplay = 5;
                // In knockout mode there is no key check for panel 5, so NextButton keeps its
                // previous state.
                if (!isKnockOut)
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL5_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL5_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                break;
            case 5: 
                MissionAtDisplay = 6;
                // Panel 6 reads IS_LEVEL6_LOCKED in both modes.
                if (PlayerPrefs.GetInt("IS_LEVEL6_LOCKED", 0) == 0)
                    NextButton.SetActive(false);
                else if (PlayerPrefs.GetInt("IS_LEVEL6_LOCKED", 0) == 1)
                    NextButton.SetActive(true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Works like onRightNavigation in reverse, stopping at 1 and reading the same key for each
    /// target panel.
    /// </summary>
    public void onLeftNavigation()
    {
        switch (MissionAtDisplay)
        {
            case 2: 
                // Panel 1 has no lock key, so its objectives button is always shown.
                MissionAtDisplay = 1;
                NextButton.SetActive(true); 
                break;
            case 3:
                MissionAtDisplay = 2;
                if (!isKnockOut)
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL2_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL2_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                else
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL7_KNOCKOUT_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL7_KNOCKOUT_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                break;
            case 4:
                MissionAtDisplay = 3; 
                if (!isKnockOut)
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL3_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL3_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                else
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL8_KNOCKOUT_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL8_KNOCKOUT_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                break;
            case 5:
                MissionAtDisplay = 4;
                if (!isKnockOut)
                {
                    if (PlayerPrefs.GetInt("IS_LEVEL4_LOCKED", 0) == 0)
                        NextButton.SetActive(false);
                    else if (PlayerPrefs.GetInt("IS_LEVEL4_LOCKED", 0) == 1)
                        NextButton.SetActive(true);
                }
                break;
            case 6:
                MissionAtDisplay = 5;
                if (PlayerPrefs.GetInt("IS_LEVEL5_LOCKED", 0) == 0)
                    NextButton.SetActive(false);
                else if (PlayerPrefs.GetInt("IS_LEVEL5_LOCKED", 0) == 1)
                    NextButton.SetActive(true);
                break;
            default:
                break;
        }
    }
    public void PlayButtonClickSound()
    {
        // Needs SOUND set to 1 and a main camera; the clip plays at 0.6 volume at the camera's
        // position.
        if (PlayerPrefs.GetInt("SOUND", 0) == 1)
        {
            AudioSource.PlayClipAtPoint(ButtonClickSound, Camera.main.transform.position, 0.6f);
        }
    }

    //MISSION ENDS
	void Start () {
        // Awake has already read NextLevel_name, so clearing it here makes a later visit open
        // panel 1 unless the name is set again.
        Game_Manager_CS.NextLevel_name = string.Empty;
        if (PlayerPrefs.GetInt("CAN_SHOW_ADS", 0) == 0)
        {
            AdsManager.Instance.showBanner();
        }
		// A starting horizontal velocity sets the scroll view gliding as the screen opens.
		ScrollView.velocity=new Vector2(2600,0);
		
        // RectFire spans the full width and leaves out the top and bottom 10% of the screen; on a
        // 1080-pixel-high screen it runs from y 108 to 972.
        RectFire = new Rect(0, Screen.height * .1f, Screen.width * 1f, Screen.height * .8f);
	
	}
	
	// Update is called once per frame
    void Update()
    {
        //MISSION STARTS
        MissionObjects.GetComponent<RectTransform>().anchoredPosition = Vector3.Lerp(MissionObjects.GetComponent<RectTransform>().anchoredPosition,
            new Vector3(MissionObjectsXpos, -159, 0), Time.deltaTime * 5);
        // The Lerp above still uses last frame's target, so a new MissionAtDisplay starts moving
        // the strip from the next frame. Each frame covers about 5 times deltaTime of the
        // remaining gap, roughly 8% at 60 fps, with y held at -159. Panels 1 to 5 sit 1050 apart
        // and panel 6 sits 1150 past panel 5; any other index keeps the old target.
        switch (MissionAtDisplay)
        {
            case 1: MissionObjectsXpos = 0;
                break;
            case 2: MissionObjectsXpos = -1050;
                break;
            case 3: MissionObjectsXpos = -2100;
                break;
            case 4: MissionObjectsXpos = -3150;
                break;
            case 5: MissionObjectsXpos = -4200;
                break;
            case 6: MissionObjectsXpos = -5350;
                break;
            default:
                break;
        }
        // Escape first closes an open objectives panel; only a second press leaves for the mode
        // selection scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ShowingObjectives)
            {
                disableAllObjectiveImages();
            }
            else
            {
                LoadModeSelectionScene();
            }
        }
        //MISSION ENDS
		
	
        if (loading_obj != null)
        {
            if (!loading_obj.isDone)
            {
                // Progress is truncated to a whole percent, so 0.456 shows 45%.
                LoadingText.text = string.Empty + (int)(loading_obj.progress * 100) + "%";
            }
            else
            {
                loading_obj = null;
            }

        }
        // touchState records the last touch state seen: 1 for a held touch inside RectFire, 2 for
        // one released inside it, and 3 for any other phase.
        for (int i = 0; i < Input.touchCount; i++)
        {
            // Inside the loop touchCount is above 0, so only the touch phase picks the branch.
            if (Input.touchCount > 0 && Input.GetTouch(i).phase == TouchPhase.Began || Input.touchCount > 0 && Input.GetTouch(i).phase == TouchPhase.Stationary || Input.touchCount > 0 && Input.GetTouch(i).phase == TouchPhase.Moved)
            {
                if (RectFire.Contains(Input.GetTouch(i).position))
                {
                    touchState = 1;
                }
            }
            else
                if (Input.touchCount > 0 && Input.GetTouch(i).phase == TouchPhase.Canceled || Input.touchCount > 0 && Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    if (RectFire.Contains(Input.GetTouch(i).position))
                    {
                        touchState = 2;
                    }
                }
                else
                {
                    touchState = 3;
                }
        }
	
		
	}
	
	/// <summary>
	/// Maps the scroll position (0 to 1, scaled to 0 to 1000) to item scales. Items grow from Min
	/// to Max over a 150 step and shrink over a 100 step. E.g. scroll 175 sets child 1 to
	/// 1 + 75/150 = 1.5. Values below 0 or above 1000 change nothing, and the content needs at
	/// least 5 children.
	/// </summary>
	public void OnScroll()
	{
		// The position is truncated to an int. A position of 0.3004 gives 300, which falls in the
		// 250 to 350 band, so child 1 gets 2 - 50/100 = 1.5 with the default MaxObjectSize.
		int scroll=(int)(ScrollView.horizontalNormalizedPosition*1000);
		// Each call rescales at most one child, the one whose band holds the position, and sets
		// its z scale to 0.
		if(scroll<=100){
		if(scroll<0)
		{
		}
		else
			ScrollView.content.GetChild(0).localScale=new Vector3(MaxObjectSize-scroll/100f,MaxObjectSize-scroll/100f,0);
		}
		else if(scroll>100 && scroll<=250)
			ScrollView.content.GetChild(1).localScale=new Vector3(MinObjectSize+(scroll-100)/150f,MinObjectSize+(scroll-100)/150f,0);
		else
		if(scroll>250 && scroll<=350)
			ScrollView.content.GetChild(1).localScale=new Vector3(MaxObjectSize-(scroll-250)/100f,MaxObjectSize-(scroll-250)/100f,0);
		else if(scroll>350 && scroll<=500)
			ScrollView.content.GetChild(2).localScale=new Vector3(MinObjectSize+(scroll-350)/150f,MinObjectSize+(scroll-350)/150f,0);
		else
		if(scroll>500 && scroll<=600)
			ScrollView.content.GetChild(2).localScale=new Vector3(MaxObjectSize-(scroll-500)/100f,MaxObjectSize-(scroll-500)/100f,0);
		else if(scroll>600 && scroll<=750)
			ScrollView.content.GetChild(3).localScale=new Vector3(MinObjectSize+(scroll-600)/150f,MinObjectSize+(scroll-600)/150f,0);
		else
		if(scroll>750 && scroll<=850)
			ScrollView.content.GetChild(3).localScale=new Vector3(MaxObjectSize-(scroll-750)/100f,MaxObjectSize-(scroll-750)/100f,0);
		else if(scroll>850 && scroll<=1000)
			ScrollView.content.GetChild(4).localScale=new Vector3(MinObjectSize+(scroll-850)/150f,MinObjectSize+(scroll-850)/150f,0);
	
	}
	public void LoadLevelAsyn(string name){
        // Once a load has started, further taps and Escape start no other load or ad.
        if (is_start_loading)
            return;
        // is_start_loading is never cleared in this class, so this screen starts at most one load.
        // The interstitial check runs 0.2 s after the load starts.
        is_start_loading = true;
        loading_obj = Application.LoadLevelAsync(name);
        LoadingObjects.active = true;

        Invoke("show_interst", 0.2f);
	}
    void show_interst()
    {
        // isNextLevel is cleared before showing, so each time the flag is set at most one
        // interstitial shows; ads are skipped unless CAN_SHOW_ADS is 0.
        if (Game_Manager_CS.isNextLevel == true && PlayerPrefs.GetInt("CAN_SHOW_ADS", 0) == 0)
        {
            Game_Manager_CS.isNextLevel = false;
            AdsManager.Instance.ShowInterstitail();
        }
    }
	void OnGUIs()
	{
        GUI.Label(new Rect(Screen.width * .25f, Screen.height * 0.4f, 200, 40), "Temp :" + touchState);
	}
    bool is_start_loading;
	public void LoadTutorialLevel()
	{
        
		LoadLevelAsyn("Level_Tutorial");
	}
	public void LoadLevel1()
	{
        // FIRST_TIME_2 is also read and set by the mode selection screen's endless load, so only
        // the first of the two to run shows the temporary loading screen; here that means both
        // background and text.
        if (PlayerPrefs.GetInt("FIRST_TIME_2", 0) == 0)
        {
            PlayerPrefs.SetInt("FIRST_TIME_2", 1);
            TempLoadingBackground.SetActive(true);
            TempLoadingText.SetActive(true);
            loading_1();
        }
        else
        {
            loading_1();
        }
	}
    void loading_1()
    {
        // Panel 1 maps to Level1, or Level6_N in knockout mode; LoadLevel2 to LoadLevel4 follow
        // the same pattern up to Level9_N.
        if (!isKnockOut)
        {
            LoadLevelAsyn("Level1");
        }

        else
        {
            LoadLevelAsyn("Level6_N");
        }
    }
	public void LoadLevel2()
	{
        if (!isKnockOut)
        {
            LoadLevelAsyn("Level2");
        }

        else
        {
            LoadLevelAsyn("Level7_N");
        }
	}
	public void LoadLevel3()
	{
        if (!isKnockOut)
        {
            LoadLevelAsyn("Level3");
        }

        else
        {
            LoadLevelAsyn("Level8_N");
        }
	}
	public void LoadLevel4()
	{
        if (!isKnockOut)
        {
            LoadLevelAsyn("Level4");
        }

        else
        {
            LoadLevelAsyn("Level9_N");
        }
	}
	public void LoadLevel5()
	{
        // In knockout mode panel 5 loads nothing.
        if (!isKnockOut)
        {
            LoadLevelAsyn("Level5");
        }
	}
    public void LoadLevel6()
    {
       
    }
	
	public void LoadMenu()
	{
		// Menu, Store and ModeSelection loads share LoadLevelAsyn's one-load guard, so pressing
		// Escape after Play does nothing.
		LoadLevelAsyn("Menu");
	}
	public void LoadStore()
	{
		LoadLevelAsyn("Store");
	}
	public void LoadModeSelectionScene()
	{
		LoadLevelAsyn("ModeSelection");
	}
}
