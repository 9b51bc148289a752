using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of shared/jobs.md, from its start to what the player sees.
/// </summary>
public class JobTests : GameTest {

	[Fact]
	public void RaceStart () {
		PlayerPrefs.SetInt("SOUND", 1);
		Load("Level1");
		MainCamAnimationPlayerCS camera = Script<MainCamAnimationPlayerCS>();
		AudioSource engine = Find<AudioSource>("FirstCube");
		Assert.True(camera.GetComponent<Animation>().IsPlaying("HorseStartCamAnimation1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Playing_Start_Up_Animation"));
		// The runs put the checks at 2.3, 3.1, 3.7, 3.9, 4.1 and 5.1 seconds after the load, so
		// each pair of checks brackets one step of the start.
		Run(2.3f);
		Assert.True(camera.GetReadyAudio.activeSelf);
		Run(0.8f);
		Assert.Equal(0, PlayerPrefs.GetInt("Playing_Start_Up_Animation"));
		Run(0.6f);
		Assert.True(camera.LetsStartAudio.activeSelf);
		Assert.Equal(0, Mover.speed);
		Run(0.2f);
		Assert.True(Mover.speed > 0);
		Assert.False(Game.dust_particles.activeSelf);
		Assert.True(engine.mute);
		Run(0.2f);
		Assert.True(Game.dust_particles.activeSelf);
		Assert.False(engine.mute);
		Assert.False(Game.PlayScreenObjects.activeSelf);
		Run(1);
		Assert.True(Game.PlayScreenObjects.activeSelf);
	}

	[Fact]
	public void RidingTheHorse () {
		// Car 3 must show PlayerCar3 and hide the others; RuleTests gives it a MaxSpeed of 53.
		PlayerPrefs.SetInt("OPPONENT_CAR", 3);
		Load("Level1");
		ClearTrack("Hurdle", "SlowMotion");
		PlayerCarAI_CS horse = Script<PlayerCarAI_CS>();
		Assert.True(horse.PlayerCar3.activeSelf);
		Assert.False(horse.PlayerCar1.activeSelf);
		Run(9);
		Assert.Equal(horse.MaxSpeed, Mover.speed, 0.2);
		Assert.True(Mover.currentPoint > 20);
		// Pressing lifts MaxSpeed from 53 to about 60; releasing brings it back to just under 53,
		// not exactly to where it was.
		horse.OnPushButtonEnter();
		Run(1);
		Assert.InRange(horse.MaxSpeed, 60, 60.5f);
		Assert.True(Mover.speed > 54);
		horse.OnPushButtonExit();
		Run(1);
		Assert.InRange(horse.MaxSpeed, 52.8f, 53);
		// A 300-pixel swipe right moves the horse from the middle to lane 1.
		Swipe(300, 0);
		Run(0.1f);
		Assert.Equal(1, horse.CarLane);
		Assert.True(Find<Animation>("FirstCube").IsPlaying("PlayerCarMovingRightFromMiddle"));
		Image stamina = horse.PFMCS.GetComponent<Image>();
		float before = stamina.fillAmount;
		// A jump takes 0.05 of the stamina bar at once, e.g. from 0.80 to 0.75.
		Swipe(0, 300);
		Run(0.1f);
		Assert.True(horse.PlayerCar3.transform.GetChild(0).GetComponent<Animation>().IsPlaying("Jump"));
		Assert.Equal(before - 0.05f, stamina.fillAmount, 0.005);
	}

	[Fact]
	public void LapsAndTheFinish () {
		PlayerPrefs.SetInt("SOUND", 1);
		Load("Level1");
		ClearTrack("Hurdle", "SlowMotion");
		LapCountManagerCS laps = Script<LapCountManagerCS>();
		Assert.Equal(1, laps.CurrentLap);
		// Text and audio are read a short run after the lap changes, not in the same step.
		RunUntil(() => laps.CurrentLap == 2);
		Run(0.1f);
		Assert.Equal("2/3", laps.LApTExt.text);
		Assert.True(laps.LapCompleteAudio.activeSelf);
		RunUntil(() => laps.CurrentLap == 3);
		// The final-lap flag and audio are checked 1.6 seconds into lap 3.
		Run(1.6f);
		Assert.Equal(1, PlayerPrefs.GetInt("FINAL_LAP"));
		Assert.True(laps.FinalLapAudio.activeSelf);
		RunUntil(() => PlayerPrefs.GetInt("RACE_COMPLETED") == 1);
		Assert.Equal("3/3", laps.LApTExt.text);
		Assert.True(laps.FireWorks.activeSelf);
		Animation clips = Find<Animation>("Main Camera");
		Assert.True(clips.IsPlaying("CamAnimation17_RaceComplete") || clips.IsPlaying("CamAnimation18_RaceComplete2"));
		// The level complete screen must appear between 4.9 and 5.1 seconds after RACE_COMPLETED
		// is set.
		Run(4.9f);
		Assert.False(Game.LevelCompleteObjects.activeSelf);
		Run(0.2f);
		Assert.True(Game.LevelCompleteObjects.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("IS_LEVEL2_LOCKED"));
		Assert.Equal("Level2", Game_Manager_CS.NextLevel_name);
	}

	[Fact]
	public void PauseResumeAndTheShop () {
		Load("Level6_N");
		ClearTrack("Hurdle", "SlowMotion");
		Run(6);
		AudioSource opponent = Find<AudioSource>("Opponent1");
		Assert.True(opponent.isPlaying);
		// Escape during the race pauses it: the opponent's sound stops and a pause ad is logged.
		EngineHost.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.True(Game.PauseScreenObjects.activeSelf);
		Assert.False(opponent.isPlaying);
		Assert.Contains("Ads: pause interstitial shown", Log.ToString());
		// The freeze comes late: the time scale is still 1 at 0.1 seconds and 0 by 0.3 seconds
		// after the pause.
		Assert.Equal(1, Time.timeScale);
		Run(0.2f);
		Assert.Equal(0, Time.timeScale);
		EngineHost.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.True(Game.PlayScreenObjects.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(opponent.isPlaying);
		Run(0.5f);
		// The shop freezes time at once, unlike the pause.
		Game.OpenInAppInGamePlay();
		Assert.True(Game.In_App_Screen);
		Assert.Equal(0, Time.timeScale);
		EngineHost.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.True(Game.Play_Screen);
		Assert.Equal(1, Time.timeScale);
		// Mend: resuming before the pause's freeze keeps the race running.
		EngineHost.PressKey(KeyCode.Escape);
		Run(0.1f);
		EngineHost.PressKey(KeyCode.Escape);
		// The 0.5-second run passes the moment the first pause's delayed freeze would have fired.
		Run(0.5f);
		Assert.True(Game.Play_Screen);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FirstRunTutorial () {
		Load("Level1", tutorialDone: false);
		ClearTrack("Hurdle", "SlowMotion");
		RunUntil(() => Game.swipLeftRight.activeSelf, 7);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		// While a tutorial hint shows, the horse holds its point and the pause screen is refused.
		int point = Mover.currentPoint;
		Run(1);
		Assert.Equal(point, Mover.currentPoint);
		Game.ShowPauseScreenObjects();
		Assert.False(Game.Pause_Screen);
		Game.disable_swipLeftRight();
		RunUntil(() => Game.swipUp.activeSelf, 4.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("tutorial"));
		Game.disable_swipUp();
		RunUntil(() => Game.push_hand.activeSelf, 2.1f);
		Assert.True(Game.pushAnim.isPlaying);
		Assert.Equal(3, PlayerPrefs.GetInt("tutorial"));
		// Stopping the push hint sets the step to 4 at once, and by then the horse has moved on
		// from the first hint.
		Game.stop_pushAnim();
		Assert.Equal(4, PlayerPrefs.GetInt("tutorial"));
		Assert.True(Mover.currentPoint > point);
		// Once the tutorial is complete the pause screen opens again.
		RunUntil(() => Game.tutorial_complete.activeSelf, 2.1f);
		Game.ShowPauseScreenObjects();
		Assert.True(Game.Pause_Screen);
	}

	[Fact]
	public void Pickups () {
		PlayerPrefs.SetInt("CARS_PATTERN", 2);
		Load("Level1");
		ClearTrack("Hurdle", "SlowMotion");
		var cash = EngineHost.Components<SphereCollider>().Where(s => s.tag == "Cash").ToList();
		// Pattern 2 puts four of the eleven cash pickups on the x = -14.5 lane.
		Assert.Equal(11, cash.Count);
		Assert.Equal(4, cash.Count(s => s.transform.position.x == -14.5f));
		Run(6.5f);
		Assert.Equal("3", Find<Text>("CashText").text);
		CashPickUpManagerL3 pickUps = Script<CashPickUpManagerL3>();
		Animation clips = Find<Animation>("Main Camera");
		DropAhead(pickUps.BoostPack);
		RunUntil(() => PlayerPrefs.GetInt("MOTION_BLUR") == 1, 2);
		Run(0.1f);
		// The boost holds the speed at exactly 100; 3 seconds later MOTION_BLUR is cleared and the
		// speed is below 60.
		Assert.Equal(100, Mover.speed);
		Assert.True(clips.IsPlaying("CamAnimation12_BoostNew"));
		Run(3);
		Assert.Equal(0, PlayerPrefs.GetInt("MOTION_BLUR"));
		Assert.True(Mover.speed < 60);
		DropAhead(pickUps.SlowMotionPack);
		RunUntil(() => PlayerPrefs.GetInt("SLOW_EFFECT") == 1, 2);
		// Slow motion halves the time scale; the flag and the scale are back after 6.1 more
		// seconds.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(clips.IsPlaying("CamAnimation9_Slow"));
		Run(6.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("SLOW_EFFECT"));
		Assert.Equal(1, Time.timeScale);
		DropAhead(pickUps.RevivePack);
		RunUntil(() => PlayerPrefs.GetInt("REVIVE_PICKUP_NUMBERS") == 1, 2);
		Run(0.1f);
		// After the revive pack is taken, only cash keeps a trigger sphere collider.
		Assert.DoesNotContain(EngineHost.Components<SphereCollider>(), s => s.tag != "Cash" && s.isTrigger);
	}

	[Fact]
	public void StaminaDrainsAndAnEmptyBarFails () {
		Load("Level1");
		ClearTrack("Hurdle", "SlowMotion");
		Run(6);
		PlayerFuelManagerCS stamina = Script<PlayerFuelManagerCS>();
		Image bar = stamina.GetComponent<Image>();
		float before = bar.fillAmount;
		Run(1);
		// The normal drain is 0.01 of the bar per second; while pushing it is 0.04.
		Assert.Equal(0.01, before - bar.fillAmount, 0.001);
		Assert.Equal(stamina.FuelPercentage + "%", stamina.FuelPercText.text);
		stamina.Pusing();
		before = bar.fillAmount;
		Run(1);
		Assert.Equal(0.04, before - bar.fillAmount, 0.001);
		stamina.StopPusing();
		// A near-empty bar names the reason within a second, but the failed screen only comes
		// between 3 and 3.2 seconds after.
		bar.fillAmount = 0.001f;
		Run(1);
		Assert.Equal("Horse Is Tired", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Assert.False(Game.LevelFailedObjects.activeSelf);
		Run(2.2f);
		Assert.True(Game.LevelFailedObjects.activeSelf);
	}

	[Fact]
	public void CrashAndRevive () {
		Load("Level1");
		ClearTrack("SlowMotion");
		// Only the hurdles are left on the track, so a hurdle hit is what sets "Destroyed".
		RunUntil(() => PlayerPrefs.GetString("LEVEL_FAILED_REASON") == "Destroyed", 15);
		Assert.True(Find<Animation>("Main Camera").IsPlaying("CamAnimationHurdleHit"));
		// The revive screen comes between 0.9 and 1.1 seconds after the hit, with the speed cut to
		// 15 or less meanwhile.
		Run(0.9f);
		Assert.False(Game.Revive_Screen);
		Assert.True(Script<PlayerCarAI_CS>().CurrentSpeed <= 15);
		Run(0.2f);
		Assert.True(Game.Revive_Screen);
		Assert.Equal(0, Time.timeScale);
		Run(0.1f);
		// Reviving resets the reason to "No Reason", restores the time scale and lets the horse
		// gain more than five points in two seconds.
		Script<ReviveCancelManagerCS>().OnReviveButtonClicked();
		Assert.Contains("Ads: rewarded video", Log.ToString());
		Assert.True(Game.PlayScreenObjects.activeSelf);
		Assert.Equal("No Reason", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Assert.Equal(1, Time.timeScale);
		int point = Mover.currentPoint;
		Run(2);
		Assert.True(Mover.currentPoint > point + 5);
	}

	[Theory]
	[InlineData("restart_level", "Level3")]
	[InlineData("LoadLevel3", "LevelSelection")]
	[InlineData("LoadLevelSelectionScene", "LevelSelection")]
	[InlineData("LoadModeScene", "ModeSelection")]
	[InlineData("LoadMenuScene", "Menu")]
	[InlineData("LoadKnockoutLevelSelection", "KnockoutLevelSelection")]
	[InlineData("LoadEndlessMode", "EndlessMode")]
	public void LeavingARace (string button, string scene) {
		Load("Level3");
		Game_Manager_CS race = Game;
		MethodInfo method = typeof(Game_Manager_CS).GetMethod(button);
		// Buttons that take one argument are called with false, the others with none.
		method.Invoke(race, method.GetParameters().Length == 0 ? null : new object[] { false });
		Assert.True(race.LoadingObjects.activeSelf);
		// Loading shows "5%" after 2/60 of a second, and the new scene is in place by about half a
		// second.
		Run(2 / 60f);
		Assert.Equal("5%", race.LoadingText.text);
		Run(0.5f);
		Assert.Equal(scene, Application.loadedLevelName);
		// The old scene's manager must compare equal to null once its scene is replaced.
		Assert.True(race == null);
	}

	[Fact]
	public void ModeSelectionScreen () {
		// With the tutorial not done, the selection buttons only show an alert for about two
		// seconds; endless mode loads anyway.
		Load("ModeSelection", tutorialDone: false);
		ModeSelectionManager modes = Script<ModeSelectionManager>();
		Assert.True(modes.endless.isPlaying);
		modes.LoadLevelSelection();
		Assert.True(modes.alert_dialogue.activeSelf);
		Run(2.1f);
		Assert.False(modes.alert_dialogue.activeSelf);
		modes.LoadKnockoutLevelSelection();
		Assert.True(modes.alert_dialogue.activeSelf);
		Assert.False(modes.LoadingObjects.activeSelf);
		modes.LoadEndlessMode();
		Assert.True(modes.TempLoadingBackground.activeSelf);
		Run(2 / 60f);
		Assert.Equal("5%", modes.LoadingText.text);
		Run(0.5f);
		Assert.Equal("EndlessMode", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionScreen () {
		PlayerPrefs.SetInt("SOUND", 1);
		PlayerPrefs.SetInt("IS_LEVEL3_LOCKED", 1);
		// Arriving with isNextLevel and Level3 opens panel 3 and clears NextLevel_name.
		Game_Manager_CS.NextLevel_name = "Level3";
		Game_Manager_CS.isNextLevel = true;
		Load("LevelSelection");
		LevelSelectionManagerNew levels = Script<LevelSelectionManagerNew>();
		Assert.Equal(3, levels.MissionAtDisplay);
		Assert.Equal(string.Empty, Game_Manager_CS.NextLevel_name);
		Run(1);
		Assert.InRange(levels.MissionObjects.GetComponent<RectTransform>().anchoredPosition.x, -2120, -2080);
		levels.onRightNavigation();
		Assert.False(levels.NextButton.activeSelf);
		levels.onLeftNavigation();
		Assert.True(levels.NextButton.activeSelf);
		levels.onNextButtonClicked();
		Assert.True(levels.Mission3ObjectiveImages.activeSelf);
		EngineHost.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.False(levels.Mission3ObjectiveImages.activeSelf);
		levels.ScrollView.horizontalNormalizedPosition = 0.3f;
		levels.OnScroll();
		// At scroll position 0.3 item 1 is scaled to 1.5, as in RuleTests.
		Assert.Equal(1.5f, ((RectTransform)levels.ScrollView.content.GetChild(1)).localScale.x, 0.01);
		levels.PlayButtonClickSound();
		levels.onPlayButtonClicked();
		Run(2 / 60f);
		Assert.Equal("5%", levels.LoadingText.text);
		Run(0.25f);
		// The interstitial is logged by 0.28 seconds after Play and the scene is loaded by 0.38.
		Assert.Contains("Ads: interstitial shown", Log.ToString());
		Run(0.1f);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialLevelFinish () {
		Load("Level_Tutorial");
		ClearTrack("Hurdle", "SlowMotion");
		LapCountManagerCS laps = Script<LapCountManagerCS>();
		RunUntil(() => PlayerPrefs.GetInt("RACE_COMPLETED") == 1);
		Run(4.9f);
		// A tutorial level ends with the tutorial complete screen instead of the level complete
		// screen.
		Assert.False(laps.TMN.TutorialCompleteObjects.activeSelf);
		Run(0.2f);
		Assert.True(laps.TMN.TutorialCompleteObjects.activeSelf);
		Assert.False(Game.LevelCompleteObjects.activeSelf);
		// After the finish an empty bar lets the horse slow to a stop without failing the race.
		PlayerFuelManagerCS.instance.GetComponent<Image>().fillAmount = 0.001f;
		Run(10);
		Assert.True(Script<PlayerCarAI_CS>().CurrentSpeed < 0.1f);
		Assert.False(Game.LevelFailedObjects.activeSelf);
	}

	[Fact]
	public void CameraFollowsAndShakes () {
		Load("Level1");
		ClearTrack("Hurdle", "SlowMotion");
		Run(8);
		Transform horse = Mover.transform;
		SmoothFollowCS rig = Script<SmoothFollowCS>();
		// The rig must sit height above and distance behind the horse.
		Assert.Equal(horse.position.y + rig.height, rig.transform.position.y, 0.1);
		Assert.Equal(horse.position.z - rig.distance, rig.transform.position.z, 0.5);
		float lag = horse.position.z - Script<ObjectFollowCS>().transform.position.z;
		// ObjectFollowCS trails the horse by 0.1 to 12 along z.
		Assert.InRange(lag, 0.1f, 12);
		ShakerCS shaker = Script<ShakerCS>();
		Vector3 angles = shaker.transform.localEulerAngles;
		// The corner vector keeps the rotation before the shake; comparing through it, not Euler
		// angles, lets equal rotations written as different angles still match.
		Vector3 corner = shaker.transform.localRotation * Vector3.one;
		// A shake marks the horse as collided and caps its speed at 15 until the mark clears
		// within 0.7 seconds.
		shaker.shake = 0.5f;
		Run(0.2f);
		Assert.NotEqual(angles, shaker.transform.localEulerAngles);
		Assert.True(shaker.PCAI.HorseCollided);
		Assert.True(shaker.PCAI.CurrentSpeed <= 15);
		Run(0.5f);
		Assert.False(shaker.PCAI.HorseCollided);
		// Mend: the camera is level again after the shake.
		Assert.True(Vector3.Distance(corner, shaker.transform.localRotation * Vector3.one) < 0.001f);
	}

	[Fact]
	public void RaceEffects () {
		PlayerPrefs.SetInt("SOUND", 1);
		Load("Level1");
		ClearTrack("SlowMotion");
		GameObject hurdle = GameObject.Find("Hurdle");
		// The hurdle is moved onto the x = -14.5 lane at z 245; the horse must reach point 55 once
		// it is gone.
		hurdle.transform.position = new Vector3(-14.5f, 0, 245);
		Run(6);
		// Dust start size is speed / 25, e.g. 2 at speed 50.
		Assert.Equal(Mover.speed / 25, Script<DustIntensityManager>().PS.startSize, 0.01);
		PlayerCarSoundManagerCS sound = Script<PlayerCarSoundManagerCS>();
		Assert.Equal(sound.MaxVolume, sound.CarSound.volume);
		// Pitch is (0.5 + speed / 100) / val, e.g. 1 at speed 50 with val 1.
		Assert.Equal((0.5f + Mover.speed / 100) / sound.val, sound.CarSound.pitch, 0.01);
		Transform wheel = Script<PlayerWheelSpeedManager_CS>().transform;
		Quaternion turned = wheel.localRotation;
		Transform model = Script<PlayerCarAI_CS>().PlayerCar1.transform.GetChild(0);
		// A model pushed 3 to the side is back at x = 0 within 0.1 seconds.
		model.localPosition = new Vector3(3, 0, 0);
		Run(0.1f);
		Assert.NotEqual(turned, wheel.localRotation);
		Assert.Equal(0, model.localPosition.x);
		RunUntil(() => hurdle == null, 10);
		Assert.True(Mover.currentPoint >= 55);
		Game.ShowLevelCompleteObjects();
		GameObject nextButton = Game.LevelCompleteObjects.transform.GetChild(0).gameObject;
		// The next button appears between 0.9 and 1.1 seconds after the complete screen.
		Run(0.9f);
		Assert.False(nextButton.activeSelf);
		Run(0.2f);
		Assert.True(nextButton.activeSelf);
		Game.ShowPlayScreenObjects();
		Run(0.1f);
		Assert.False(nextButton.activeSelf);
		// Mend: a screen hidden before its delay shows no button later.
		Game.ShowLevelCompleteObjects();
		Run(0.5f);
		Game.ShowPlayScreenObjects();
		Run(1);
		Assert.False(nextButton.activeSelf);
		Game.ShowReviveObjects();
		Run(0.1f);
		// On the revive screen the engine sound is silenced.
		Assert.Equal(0, sound.CarSound.volume);
	}
}
