/*
 * Builds each scene in code by creating its objects, adding components and filling the fields its
 * scripts read, and Register maps every scene name to the builder that EngineHost.Load runs. Make
 * gives a plain object and Panel one with a RectTransform, both parented and set active or
 * inactive in one call. Set writes fields by name through reflection. Race builds every racing
 * level from one method, adding opponents only for knockout names and a tutorial manager only for
 * Level_Tutorial. Packs are made as prefabs, so only their copies enter the scene.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as their scene files would hold them: the objects, their
/// components and every field the scripts read. Missing art is a blank placeholder.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The names ending in _N are knockout races, which Race fills with two opponents, so Level6_N
	/// to Level9_N race against others and the rest race alone.
	/// </summary>
	public static readonly string[] Races = { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6_N", "Level7_N", "Level8_N", "Level9_N", "EndlessMode", "Level_Tutorial" };

	public static void Register () {
		EngineHost.RegisterScene("ModeSelection", ModeSelection);
		EngineHost.RegisterScene("LevelSelection", () => LevelSelection(false));
		EngineHost.RegisterScene("KnockoutLevelSelection", () => LevelSelection(true));
		foreach (string level in Races) {
			// The foreach variable is a new one on each pass, so each lambda builds its own level
			// rather than the last one in the list.
			EngineHost.RegisterScene(level, () => Race(level));
		}
		// No script of this code lives in these two.
		EngineHost.RegisterScene("Menu", () => { });
		EngineHost.RegisterScene("Store", () => { });
	}

	static GameObject Make (string name, Transform parent = null, bool active = true) {
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		// An object made with active false keeps its scripts unwoken, since Refresh sends Awake
		// only to behaviours that are active in the hierarchy.
		made.SetActive(active);
		return made;
	}

	static GameObject Panel (string name, Transform parent, bool active = true) {
		// The RectTransform lets LevelSelection cast a panel's transform to RectTransform, and
		// EngineHost keeps that transform type when it copies an object.
		GameObject made = new GameObject(name, typeof(RectTransform));
		made.transform.parent = parent;
		made.SetActive(active);
		return made;
	}

	static Text Label (string name, Transform parent) {
		return Panel(name, parent).AddComponent<Text>();
	}

	static void Set (object script, string field, object value) {
		// This reaches fields whether public or not, such as isKnockOut or PlayerCar1; a name the
		// type lacks makes GetField return null, and this line then throws while the scene builds.
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
	}

	static void ModeSelection () {
		Transform canvas = Panel("Canvas", null).transform;
		ModeSelectionManager manager = Make("ModeSelectionManager").AddComponent<ModeSelectionManager>();
		// The loading panel and both temporary loading objects start hidden, and LoadingText sits
		// under the loading panel, so it shows only with it.
		manager.LoadingObjects = Panel("Loading", canvas, false);
		manager.LoadingText = Label("LoadingText", manager.LoadingObjects.transform);
		manager.TempLoadingBackground = Panel("TempLoadingBackground", canvas, false);
		manager.TempLoadingText = Panel("TempLoadingText", canvas, false);
		manager.endless = Panel("EndlessButton", canvas).AddComponent<Animation>();
		manager.alert_dialogue = Panel("TutorialAlert", canvas, false);
	}

	static void LevelSelection (bool knockout) {
		GameObject camera = Make("Main Camera");
		// Camera.main finds the active object tagged MainCamera, so the tag is what makes this
		// camera the main one.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Transform canvas = Panel("Canvas", null).transform;
		LevelSelectionManagerNew manager = Make("LevelSelectionManager").AddComponent<LevelSelectionManagerNew>();
		// KnockoutLevelSelection passes true and LevelSelection false, so this flag alone tells
		// the two scenes apart.
		Set(manager, "isKnockOut", knockout);
		manager.ScrollView = Panel("ScrollView", canvas).AddComponent<ScrollRect>();
		manager.ScrollView.content = (RectTransform)Panel("Content", manager.ScrollView.transform).transform;
		for (int item = 1; item <= 5; item++) {
			Panel("Item" + item, manager.ScrollView.content);
		}
		manager.SM = Make("ScrollManager").AddComponent<ScrollManager>();
		manager.SM.SB = Panel("Scrollbar", canvas).AddComponent<Scrollbar>();
		manager.MissionObjects = Panel("Missions", canvas);
		manager.NextButton = Panel("NextButton", canvas);
		for (int mission = 1; mission <= 6; mission++) {
			// Mission1Objectives to Mission6Objectives start hidden and go into the fields
			// Mission1ObjectiveImages to Mission6ObjectiveImages through Set.
			Set(manager, "Mission" + mission + "ObjectiveImages", Panel("Mission" + mission + "Objectives", canvas, false));
		}
		manager.LoadingObjects = Panel("Loading", canvas, false);
		manager.LoadingText = Label("LoadingText", manager.LoadingObjects.transform);
		manager.TempLoadingBackground = Panel("TempLoadingBackground", canvas, false);
		manager.TempLoadingText = Panel("TempLoadingText", canvas, false);
		manager.TempTex = new Texture();
		manager.ButtonClickSound = new AudioClip();
	}

	static GameObject Pack (string tag) {
		GameObject pack = Make(tag + "Pack");
		// CollisionDetectorCS switches on this tag, so a Cash, Boost, SlowMotion or Revive pack
		// each triggers its own effect when the player touches it.
		pack.tag = tag;
		SphereCollider sphere = pack.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 1;
		// Prefab takes the pack and its children out of the scene's objects, so the original never
		// collides; only copies made by Instantiate do.
		EngineHost.Prefab(pack);
		return pack;
	}

	static void Race (string level) {
		bool knockout = level.EndsWith("_N");
		// The game manager comes first: other scripts read Game_Manager_CS.instance, which its Start sets.
		GameObject managers = Make("GameManager");
		Game_Manager_CS game = managers.AddComponent<Game_Manager_CS>();
		PositionCalculator positions = managers.AddComponent<PositionCalculator>();
		game.HasOpponents = knockout;

		// A looped track of 140 waypoints, 5 apart: up one straight and back down another 100 to the side.
		Transform path = Make("Path").transform;
		for (int point = 0; point < 140; point++) {
			// Waypoint1 to Waypoint70 run from (0,0,0) to (0,0,345), Waypoint71 is at (100,0,345)
			// and Waypoint140 is back at (100,0,0), so two 100-unit crossings close the loop and
			// one lap is 69 × 5 × 2 + 200 = 890 units.
			Make("Waypoint" + (point + 1), path).transform.position = point < 70 ? new Vector3(0, 0, point * 5) : new Vector3(100, 0, (139 - point) * 5);
		}

		Transform canvas = Panel("Canvas", null).transform;
		GameObject hud = Panel("HUD", canvas);
		game.PlayScreenObjects = hud;
		Text lapText = Label("LapText", hud.transform);
		Text cashText = Label("CashText", hud.transform);
		cashText.gameObject.AddComponent<ShowCurrentCashCS>().CashText = cashText;
		GameObject stamina = Panel("StaminaBar", hud.transform);
		stamina.AddComponent<Image>();
		PlayerFuelManagerCS fuel = stamina.AddComponent<PlayerFuelManagerCS>();
		fuel.FuelBarImg = (RectTransform)stamina.transform;
		fuel.FuelPercText = Label("StaminaText", hud.transform);
		fuel.GMCS = game;
		fuel.FuelConsumtionSpeed = 0.01f;
		game.pushAnim = Panel("PushButton", hud.transform).AddComponent<Animation>();
		game.PauseScreenObjects = Panel("PauseScreen", canvas, false);
		game.LevelCompleteObjects = Panel("LevelCompleteScreen", canvas, false);
		game.LevelCompleteObjects.AddComponent<EnableOtherObjectOnEnable>().ObjectToEnable = Panel("NextLevelButton", game.LevelCompleteObjects.transform, false);
		game.LevelFailedObjects = Panel("LevelFailedScreen", canvas, false);
		game.ReviveObjects = Panel("ReviveScreen", canvas, false);
		ReviveCancelManagerCS revive = game.ReviveObjects.AddComponent<ReviveCancelManagerCS>();
		GameObject countdown = Panel("ReviveCountdown", game.ReviveObjects.transform);
		revive.MyImage = countdown.AddComponent<Image>();
		revive.MyAnimator = countdown.AddComponent<Animator>();
		revive.GMCS = game;
		game.LoadingObjects = Panel("Loading", canvas, false);
		game.LoadingText = Label("LoadingText", game.LoadingObjects.transform);
		game.swipLeftRight = Panel("SwipeLeftRightTutorial", canvas, false);
		game.swipUp = Panel("SwipeUpTutorial", canvas, false);
		game.push_hand = Panel("PushHand", canvas, false);
		game.tutorial_complete = Panel("TutorialComplete", canvas, false);

		GameObject player = Make("FirstCube");
		hoMove mover = player.AddComponent<hoMove>();
		mover.path = path;
		PlayerCarAI_CS ai = player.AddComponent<PlayerCarAI_CS>();
		ai.Swiper2 = player.AddComponent<SwipeCS>();
		ai.Lane_Changer = player.AddComponent<LaneChangerCS>();
		player.AddComponent<Animation>();
		ai.CD = player.AddComponent<CollisionDetectorCS>();
		// This sphere is not a trigger, but those of the packs and the hurdle are, so the engine
		// reports a touch when their centres are nearer than 2 + 1 = 3 units.
		player.AddComponent<SphereCollider>().radius = 2;
		PlayerCarSoundManagerCS sound = player.AddComponent<PlayerCarSoundManagerCS>();
		sound.CarSound = player.AddComponent<AudioSource>();
		sound.CarSound.mute = true;
		sound.CarMinSpeed = 0;
		sound.CarMaxSpeed = 100;
		ai.PlayerCarMover = mover;
		ai.PFMCS = fuel;
		for (int racer = 1; racer <= 6; racer++) {
			GameObject model = Make("Model", Make("PlayerCar" + racer, player.transform).transform);
			model.AddComponent<Animation>();
			model.AddComponent<PlayerAnimationController>();
			model.AddComponent<FreezeMyPositionPlayer>();
			// Set gets PlayerCarN, the model's parent, not the Model object itself.
			Set(ai, "PlayerCar" + racer, model.transform.parent.gameObject);
		}
		ai.Player_empty = Make("Player_empty", player.transform);
		ai.straightSkidMarks = Make("SkidMarks", player.transform, false);
		Make("Wheel", player.transform).AddComponent<PlayerWheelSpeedManager_CS>().PlayerMover = mover;
		game.hoMove_Obj = mover;
		revive.CDCS = ai.CD;

		GameObject rig = Make("CameraRig");
		rig.AddComponent<SmoothFollowCS>().target = player.transform;
		GameObject camera = Make("Main Camera", rig.transform);
		camera.tag = "MainCamera";
		camera.AddComponent<Animation>();
		MainCamAnimationPlayerCS cameraClips = camera.AddComponent<MainCamAnimationPlayerCS>();
		cameraClips.GetReadyAudio = Make("GetReadyAudio", camera.transform, false);
		cameraClips.LetsStartAudio = Make("LetsStartAudio", camera.transform, false);
		ShakerCS shaker = camera.AddComponent<ShakerCS>();
		shaker.camera = camera.AddComponent<Camera>();
		shaker.PCAI = ai;
		ai.CD.GMCS = game;
		ai.CD.PCAI = ai;
		ai.CD.MCAPCS = cameraClips;
		ai.CD.Shaker = shaker;

		GameObject dustFollower = Make("DustFollower");
		dustFollower.AddComponent<ObjectFollowCS>().Object_To_Follow = player;
		game.dust_particles = Make("Dust", dustFollower.transform, false);
		game.dust_particles.AddComponent<ParticleSystem>();
		game.dust_particles.AddComponent<DustIntensityManager>().PlayerHomove = mover;

		List<AudioSource> horses = new List<AudioSource>();
		List<GameObject> horseDust = new List<GameObject>();
		// The loop runs only when knockout is true, so other levels get empty opponent and dust
		// arrays rather than null ones.
		for (int opponent = 1; knockout && opponent <= 2; opponent++) {
			GameObject horse = Make("Opponent" + opponent);
			// Opponent1 starts at x = 14.5 and Opponent2 at x = -14.5, level with Waypoint1 at the
			// origin.
			horse.transform.position = new Vector3(opponent == 1 ? 14.5f : -14.5f, 0, 0);
			horses.Add(horse.AddComponent<AudioSource>());
			horseDust.Add(Make("OpponentDust", horse.transform, false));
		}
		game.opponent_horses = horses.ToArray();
		game.dust_Enemy = horseDust.ToArray();

		GameObject line = Make("FinishLine");
		// The finish line sits on Waypoint1, where hoMove's Start places the player.
		line.transform.position = path.GetChild(0).position;
		LapCountManagerCS laps = line.AddComponent<LapCountManagerCS>();
		line.AddComponent<eliminator>();
		laps.PlayerCar = player.transform;
		laps.GMCS = game;
		laps.PC = positions;
		laps.CanShowFireWorks = true;
		laps.FireWorks = Make("FireWorks", line.transform, false);
		// Endless mode gets 100 laps and every other level 3; eliminator marks the race complete
		// once CurrentLap passes this.
		laps.FinalLap = level == "EndlessMode" ? 100 : 3;
		laps.LApTExt = lapText;
		laps.knock_out = knockout;
		laps.MCAPCS = cameraClips;
		laps.LapCompleteAudio = Make("LapCompleteAudio", line.transform, false);
		laps.FinalLapAudio = Make("FinalLapAudio", line.transform, false);
		if (level == "Level_Tutorial") {
			laps.TMN = Make("TutorialManager").AddComponent<TutorialManagerNew>();
			laps.TMN.TutorialCompleteObjects = Panel("TutorialCompletePanel", canvas, false);
		}

		CashPickUpManagerL3 pickUps = Make("PickUps").AddComponent<CashPickUpManagerL3>();
		pickUps.CashPack = Pack("Cash");
		pickUps.BoostPack = Pack("Boost");
		pickUps.SlowMotionPack = Pack("SlowMotion");
		pickUps.RevivePack = Pack("Revive");
		pickUps.PathParent = path.gameObject;
		pickUps.LCM = laps;

		// Part-way round the first lap on the centre lane; removed once the player is past waypoint 55.
		GameObject hurdle = Make("Hurdle");
		hurdle.tag = "Hurdle";
		// GetChild(49) is Waypoint50, at (0,0,245) on the first straight.
		hurdle.transform.position = path.GetChild(49).position;
		SphereCollider hurdleSphere = hurdle.AddComponent<SphereCollider>();
		hurdleSphere.isTrigger = true;
		hurdleSphere.radius = 1;
		hurdle.AddComponent<DestroyOnPlayerPassBy>().destroy_point = 55;
	}
}
