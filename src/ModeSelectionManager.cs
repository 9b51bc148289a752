/*
 * Runs the mode selection screen. Buttons load scenes by name through LoadLevelAsyn, and Update
 * shows load progress and sends Escape to the Store scene. Until the PlayerPrefs key tutorial
 * exists, Awake plays the endless animation, and both level selection buttons show alert_dialogue
 * for 2 s instead of loading.
 */
using UnityEngine;
using UnityEngine.UI;
public class ModeSelectionManager : MonoBehaviour {
	private AsyncOperation loading_obj;
    public Text LoadingText;
    public GameObject LoadingObjects;
    public GameObject TempLoadingBackground;
    public GameObject TempLoadingText;
    bool is_loading;
    public Animation endless;

    public GameObject alert_dialogue;

    private void Awake()
    {
        if (!PlayerPrefs.HasKey("tutorial"))
        {
            endless.Play();
        }

    }
    private void OnDisable()
    {
        PlayerPrefs.SetInt("gameToMenu_admob", 0);
    }
	void Start () {
        if (PlayerPrefs.GetInt("CAN_SHOW_ADS", 0) == 0)
        {
            AdsManager.Instance.showBanner();
        }
		
		
	}
    void disable_LoadingObjects()
    {
      
    }
	// Update is called once per frame
	void Update () {
		
		// Escape loads Store and goes through the same load guard, so it does nothing while a load
		// is under way.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
	  	 		
				LoadStore();
		}
        if (loading_obj != null)
        {
            if (!loading_obj.isDone)
            {
                LoadingText.text = string.Empty + (int)(loading_obj.progress * 100) + "%";
            }
            else
                loading_obj = null;
        }
	}
	public void LoadLevelAsyn(string name){
		// Unlike the level selection screen, there is no interstitial and no is_start_loading
		// flag; a load under way makes repeated taps do nothing.
		if (loading_obj != null)
			return;
		loading_obj=Application.LoadLevelAsync(name);
        LoadingObjects.active = true;
	}
	void OnGUIs()
	{
	}
	public void LoadTutorialLevel()
	{

		LoadLevelAsyn("Level_Tutorial");
	}

    public void LoadEndlessMode()
    {
        // FIRST_TIME_2 is shared with the level selection screen's LoadLevel1; here only the
        // temporary background is shown, not its text.
        if (PlayerPrefs.GetInt("FIRST_TIME_2", 0) == 0)
        {
            PlayerPrefs.SetInt("FIRST_TIME_2", 1);
            TempLoadingBackground.SetActive(true);
            LoadLevelAsyn("EndlessMode");
        }
        else
        {
            LoadLevelAsyn("EndlessMode");
        }
    }
	
	public void LoadMenu()
	{
		LoadLevelAsyn("Menu");
	}
	public void LoadStore()
	{
		LoadLevelAsyn("Store");
	}
    public void disable_alert()
    {
        alert_dialogue.SetActive(false);
    }
    public void LoadLevelSelection()
    {
        // Only whether the key exists matters, not its value.
        if (!PlayerPrefs.HasKey("tutorial"))
        {
            alert_dialogue.SetActive(true);
            Invoke("disable_alert", 2);
        }
        else
        {
            LoadLevelAsyn("LevelSelection");      
        }
    }
    public void LoadKnockoutLevelSelection()
    {
        if (!PlayerPrefs.HasKey("tutorial"))
        {
            alert_dialogue.SetActive(true);
            Invoke("disable_alert", 2);
        }
        else
        {
            LoadLevelAsyn("KnockoutLevelSelection");
        }
    }
}
