/*
 * Checks the game's rules one scene at a time with xUnit theories and facts. Each test loads a
 * scene, drives it through the game's own scripts or PlayerPrefs keys, and advances time with Run,
 * RunUntil or EngineHost.Frame. It then asserts on scene names, PlayerPrefs values, UI state or
 * the log. Several tests first clear hurdles and slow-motion pickups and wait 5.5 seconds before
 * changing the state they check.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, with the mends to first-commit slips.
/// </summary>
public class RuleTests : GameTest {

	/// <summary>
	/// The last level of each chain, Level5 and Level9_N, must leave NextLevel_name empty and has
	/// no unlock key, so its key column is null.
	/// </summary>
	[Theory]
	[InlineData("Level1", "IS_LEVEL2_LOCKED", "Level2")]
	[InlineData("Level2", "IS_LEVEL3_LOCKED", "Level3")]
	[InlineData("Level3", "IS_LEVEL4_LOCKED", "Level4")]
	[InlineData("Level4", "IS_LEVEL5_LOCKED", "Level5")]
	[InlineData("Level5", null, "")]
	[InlineData("Level6_N", "IS_LEVEL7_KNOCKOUT_LOCKED", "Level7_N")]
	[InlineData("Level7_N", "IS_LEVEL8_KNOCKOUT_LOCKED", "Level8_N")]
	[InlineData("Level8_N", "IS_LEVEL9_KNOCKOUT_LOCKED", "Level9_N")]
	[InlineData("Level9_N", null, "")]
	public void AWinUnlocksAndNamesTheNextLevel (string level, string key, string next) {
		Load(level);
		Game.ShowLevelCompleteObjects();
		Assert.Equal(next, Game_Manager_CS.NextLevel_name);
		if (key != null) {
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}
	}

	// Mend: a knockout win opens the knockout selection on the next level's panel.
	[Theory]
	[InlineData("Level1", "LevelSelection", 2)]
	[InlineData("Level4", "LevelSelection", 5)]
	[InlineData("Level6_N", "KnockoutLevelSelection", 2)]
	[InlineData("Level7_N", "KnockoutLevelSelection", 3)]
	[InlineData("Level8_N", "KnockoutLevelSelection", 4)]
	public void ASelectionOpensOnTheNextLevelsPanel (string won, string selection, int panel) {
		// The won level is loaded before the selection scene so that the selection scene opens
		// with that win already recorded. For example, Level7_N is knockout level 2, so winning it
		// must open KnockoutLevelSelection on panel 3.
		Load(won);
		Game.ShowLevelCompleteObjects();
		Load(selection);
		Assert.Equal(panel, Script<LevelSelectionManagerNew>().MissionAtDisplay);
	}

	// Mend: knockout panel 4 plays Level9_N.
	[Theory]
	[InlineData("LevelSelection", 1, "Level1")]
	[InlineData("LevelSelection", 5, "Level5")]
	[InlineData("KnockoutLevelSelection", 1, "Level6_N")]
	[InlineData("KnockoutLevelSelection", 3, "Level8_N")]
	[InlineData("KnockoutLevelSelection", 4, "Level9_N")]
	[InlineData("KnockoutLevelSelection", 5, "KnockoutLevelSelection")]
	public void PlayLoadsThePanelsLevel (string selection, int panel, string level) {
		// Knockout panel n plays Level(n+5)_N. Panel 5 has no knockout level, so the scene must
		// stay KnockoutLevelSelection.
		Load(selection);
		Script<LevelSelectionManagerNew>().MissionAtDisplay = panel;
		Script<LevelSelectionManagerNew>().onPlayButtonClicked();
		Run(0.5f);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("LevelSelection", 2, "IS_LEVEL2_LOCKED")]
	[InlineData("LevelSelection", 5, "IS_LEVEL5_LOCKED")]
	[InlineData("LevelSelection", 6, "IS_LEVEL6_LOCKED")]
	[InlineData("KnockoutLevelSelection", 2, "IS_LEVEL7_KNOCKOUT_LOCKED")]
	[InlineData("KnockoutLevelSelection", 4, "IS_LEVEL9_KNOCKOUT_LOCKED")]
	public void APanelsButtonShowsOnlyWhenItsLevelIsUnlocked (string selection, int panel, string key) {
		Load(selection);
		LevelSelectionManagerNew levels = Script<LevelSelectionManagerNew>();
		// From panel 1, panel-1 right moves reach the panel, so panel 4 takes three. The
		// hidden-button check relies on the key being unset when the scene loads.
		for (int move = 1; move < panel; move++) {
			levels.onRightNavigation();
		}
		Assert.False(levels.NextButton.activeSelf);
		PlayerPrefs.SetInt(key, 1);
		// Stepping left and back right redisplays the same panel, so the button is evaluated again
		// after SetInt.
		levels.onLeftNavigation();
		levels.onRightNavigation();
		Assert.True(levels.NextButton.activeSelf);
	}

	/// <summary>
	/// Each item's band is centred on position item/4, so 0.5 picks item 2 and 1 picks item 4, with
	/// scale 2 at a centre. The expected scales are not symmetric about a centre: 0.2 gives 1.667
	/// but 0.3 gives 1.5. A position below 0, such as -0.1, leaves item 0 at 1.
	/// </summary>
	[Theory]
	[InlineData(0f, 0, 2f)]
	[InlineData(0.1f, 0, 1f)]
	[InlineData(0.2f, 1, 1.667f)]
	[InlineData(0.25f, 1, 2f)]
	[InlineData(0.3f, 1, 1.5f)]
	[InlineData(0.5f, 2, 2f)]
	[InlineData(1f, 4, 2f)]
	[InlineData(-0.1f, 0, 1f)]
	public void ScrollingScalesTheItemInItsBand (float position, int item, float scale) {
		Load("LevelSelection");
		LevelSelectionManagerNew levels = Script<LevelSelectionManagerNew>();
		levels.ScrollView.horizontalNormalizedPosition = position;
		levels.OnScroll();
		Assert.Equal(scale, levels.ScrollView.content.GetChild(item).localScale.x, 0.01);
	}

	[Theory]
	[InlineData("LoadLevelSelection", "LevelSelection")]
	[InlineData("LoadKnockoutLevelSelection", "KnockoutLevelSelection")]
	[InlineData("LoadTutorialLevel", "Level_Tutorial")]
	[InlineData("LoadMenu", "Menu")]
	[InlineData("LoadStore", "Store")]
	[InlineData("Escape", "Store")]
	public void ModeSelectionLoadsOnceTheTutorialIsDone (string button, string scene) {
		Load("ModeSelection");
		// Escape is sent as a key press and must also reach Store. Every other row names a public
		// parameterless method invoked by reflection, so a misspelt name makes GetMethod return
		// null and Invoke throw.
		if (button == "Escape") {
			EngineHost.PressKey(KeyCode.Escape);
		} else {
			typeof(ModeSelectionManager).GetMethod(button).Invoke(Script<ModeSelectionManager>(), null);
		}
		Run(0.5f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void NoAdShowsWhenAdsAreOff () {
		// With CAN_SHOW_ADS at 1, every screen method is called, then a level load follows. No log
		// entry may contain "shown".
		PlayerPrefs.SetInt("CAN_SHOW_ADS", 1);
		Load("Level1");
		Game.ShowPauseScreenObjects();
		Game.ShowLevelFailedObjects();
		Game.ShowLevelCompleteObjects();
		Game.ShowInAppObjects();
		Load("LevelSelection");
		Game_Manager_CS.isNextLevel = true;
		Script<LevelSelectionManagerNew>().LoadLevel2();
		Run(0.3f);
		Assert.DoesNotContain("shown", Log.ToString());
	}

	[Theory]
	[InlineData("Playing_Start_Up_Animation")]
	[InlineData("MOTION_BLUR")]
	[InlineData("SLOW_EFFECT")]
	[InlineData("IS_PAUSED")]
	public void TheShopStaysShutDuringTheIntroAnEffectOrAPause (string key) {
		Load("Level1");
		// Each blocking key is set only after the 5.5-second run. The shop must then stay shut
		// while the play screen stays up.
		ClearTrack("Hurdle", "SlowMotion");
		Run(5.5f);
		PlayerPrefs.SetInt(key, 1);
		Game.OpenInAppInGamePlay();
		Assert.False(Game.In_App_Screen);
		Assert.True(Game.Play_Screen);
	}

	[Theory]
	[InlineData("Level1", "1/3")]
	[InlineData("Level6_N", "1")]
	[InlineData("EndlessMode", "Endless")]
	public void TheLapTextFollowsTheMode (string level, string text) {
		Load(level);
		ClearTrack("Hurdle", "SlowMotion");
		Run(5.5f);
		// Level1 shows the lap out of three, Level6_N shows the bare lap number, and EndlessMode
		// shows Endless.
		Assert.Equal(text, Script<LapCountManagerCS>().LApTExt.text);
	}

	[Theory]
	[InlineData(15, 1)]
	[InlineData(25, 2)]
	public void ALapCountsAgainOnlyAfterTheHorseWasFarFromTheLine (float away, int lap) {
		Load("Level1");
		// One frame away and one back at the origin let the counter see the horse leave and
		// return. At 15 units the lap stays 1, and at 25 it becomes 2.
		Mover.transform.position = new Vector3(0, 0, away);
		EngineHost.Frame();
		Mover.transform.position = Vector3.zero;
		EngineHost.Frame();
		Assert.Equal(lap, Script<LapCountManagerCS>().CurrentLap);
	}

	[Theory]
	[InlineData(0, 50f, 10f, 1)]
	[InlineData(1, 50.3f, 14f, 1)]
	[InlineData(2, 52.133f, 14f, 2)]
	[InlineData(3, 53f, 16f, 3)]
	[InlineData(4, 53.5f, 18f, 4)]
	[InlineData(5, 54f, 20f, 5)]
	[InlineData(6, 55.5f, 22f, 6)]
	public void TheChosenRacerIsShownWithItsSpeeds (int car, float maxSpeed, float currentSpeed, int racer) {
		// OPPONENT_CAR 0 and 1 both show PlayerCar1, but with different speeds. From 1 to 6, value
		// n shows PlayerCarn, and exactly one of PlayerCar1 to PlayerCar6 may exist.
		PlayerPrefs.SetInt("OPPONENT_CAR", car);
		Load("Level1");
		PlayerCarAI_CS horse = Script<PlayerCarAI_CS>();
		Assert.Equal(maxSpeed, horse.MaxSpeed, 0.01);
		Assert.Equal(currentSpeed, horse.CurrentSpeed, 0.01);
		Assert.Equal(new[] { "PlayerCar" + racer }, Enumerable.Range(1, 6).Select(n => "PlayerCar" + n).Where(n => GameObject.Find(n) != null));
	}

	[Theory]
	[InlineData(1, 14.5f, 4)]
	[InlineData(2, -14.5f, 4)]
	[InlineData(0, 0f, 0)]
	public void TheFirstLapsSideLaneCashFollowsThePatternsParity (int pattern, float x, int count) {
		PlayerPrefs.SetInt("CARS_PATTERN", pattern);
		Load("Level1");
		// Side cash is matched on an exact absolute x of 14.5. Pattern 1 gives four pieces at
		// +14.5, pattern 2 gives four at -14.5, and pattern 0 gives none.
		var side = EngineHost.Components<SphereCollider>().Where(s => s.tag == "Cash" && System.Math.Abs(s.transform.position.x) == 14.5f).ToList();
		Assert.Equal(count, side.Count);
		Assert.All(side, s => Assert.Equal(x, s.transform.position.x));
	}

	// Mend: lap four's right-lane revive pack lies on the right lane.
	[Fact]
	public void LapFoursRevivePackLiesOnTheRightLane () {
		Load("Level1");
		// Single requires exactly one Revive-tagged collider, and here the right lane is at x =
		// -14.5.
		Script<LapCountManagerCS>().CurrentLap = 4;
		EngineHost.Frame();
		SphereCollider pack = EngineHost.Components<SphereCollider>().Single(s => s.tag == "Revive");
		Assert.Equal(new Vector3(-14.5f, 0, 15), pack.transform.position);
	}

	// Mend: releasing the push button undoes what pressing it did to the drain.
	[Fact]
	public void PushThenReleaseLeavesTheDrainAsItWas () {
		Load("Level1");
		PlayerFuelManagerCS stamina = Script<PlayerFuelManagerCS>();
		float drain = stamina.FuelConsumtionSpeed;
		// Equality is exact, so StopPusing must restore the very float that Pusing changed.
		stamina.Pusing();
		stamina.StopPusing();
		Assert.Equal(drain, stamina.FuelConsumtionSpeed);
	}

	[Theory]
	[InlineData("No Reason", "Horse Is Tired")]
	[InlineData("Destroyed", "Destroyed")]
	public void AnEmptyBarNamesTirednessOnlyAsTheFirstReason (string earlier, string reason) {
		Load("Level1");
		ClearTrack("Hurdle", "SlowMotion");
		Run(5.5f);
		// When the bar empties, only a reason of No Reason becomes Horse Is Tired, and an earlier
		// Destroyed survives.
		PlayerPrefs.SetString("LEVEL_FAILED_REASON", earlier);
		Script<PlayerFuelManagerCS>().GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
		Run(0.1f);
		Assert.Equal(reason, PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
	}

	[Fact]
	public void AnEmptyBarAfterTheFinishFailsNothing () {
		Load("Level1");
		ClearTrack("Hurdle", "SlowMotion");
		Run(5.5f);
		// Level1 has three laps, so lap 4 means the race is over before the bar empties.
		Script<LapCountManagerCS>().CurrentLap = 4;
		Run(0.1f);
		Script<PlayerFuelManagerCS>().GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
		Run(3.5f);
		Assert.False(Game.LevelFailedObjects.activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DecliningOrAnEmptyCountdownFailsTheRace (bool decline) {
		Load("Level1");
		ClearTrack("SlowMotion");
		// Hurdles stay on the track, so the run waits up to 15 for the revive screen. Then either
		// declining or a countdown emptied to 0 must close revive, show the failure screen and log
		// the interstitial.
		RunUntil(() => Game.Revive_Screen, 15);
		Run(0.1f);
		ReviveCancelManagerCS revive = Script<ReviveCancelManagerCS>();
		if (decline) {
			revive.CancelRevive();
		} else {
			revive.MyImage.fillAmount = 0;
		}
		Run(0.1f);
		Assert.True(Game.LevelFailedObjects.activeSelf);
		Assert.False(Game.ReviveObjects.activeSelf);
		Assert.Contains("Ads: level failed interstitial shown", Log.ToString());
	}

	[Fact]
	public void AHurdleHitsOnlyARacingHorse () {
		Load("Level1");
		ClearTrack("SlowMotion");
		// With a failure reason already set, the horse must pass point 49 within one second and no
		// revive screen may appear.
		RunUntil(() => Mover.currentPoint >= 45, 15);
		PlayerPrefs.SetString("LEVEL_FAILED_REASON", "Horse Is Tired");
		Run(1);
		Assert.True(Mover.currentPoint > 49);
		Assert.False(Game.Revive_Screen);
	}

	[Fact]
	public void SwipesNeedTheirDistanceAndAFreshTouch () {
		Load("Level1");
		SwipeCS swipe = Script<SwipeCS>();
		// A 300 drag on negative y and a 30 drag on x set none of the three flags. A 300 drag on
		// negative x sets SwipingLeft and also wait_for_touch_again.
		Swipe(0, -300);
		Swipe(30, 0);
		Assert.False(swipe.SwipingLeft || swipe.SwipingRight || swipe.SwipingUp);
		Swipe(-300, 0);
		Assert.True(swipe.SwipingLeft);
		Assert.True(swipe.wait_for_touch_again);
	}
}
