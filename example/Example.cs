/*
 * Plays the host's part for the game's scripts: builds each script's objects as a scene would,
 * with the fields the inspector would set, runs frames with the stand-in FrameDriver, calls what
 * the scene wires and prints what each job produced. The tests build their scenes here too.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each demo starts its scene with Scene, but statics such as GameEngine.buildConfiguration, the
/// RewardManager's list and the PlayerProfile singleton carry over from one demo to the next.
/// </summary>
public static class Example
{
	/// <summary>
	/// alps lists Alps 1 before Alps 2, so GetNextLevel gives Alps 2 after Alps 1 and null after
	/// Alps 2.
	/// </summary>
	public static GameModeDefinition career = new GameModeDefinition { gameMode = GameMode.Career };
	public static EventDefinition alps = new EventDefinition
	{
		eventName = "Alps",
		levels = new[] { new LevelDefinition { levelName = "Alps 1" }, new LevelDefinition { levelName = "Alps 2" } }
	};
	
	public static PlayerProfile profile
	{
		get { return GameEngineSingleton<PlayerProfile>.Instance; }
	}
	
	/// <summary>
	/// Read through the storage on each call, because Scene puts a new PropertyList there and a
	/// kept reference would go on reading the old one.
	/// </summary>
	public static PropertyList plist
	{
		get { return GameEngineSingleton<GameEngineStorage>.Instance.plist; }
	}
	
	public static void Main()
	{
		Helicopters();
		Billboard();
		Platforms();
		SummarySuccess();
		SummaryFailures();
		Party();
		Bubble();
		Tutorial();
	}
	
	// Prints the parts with spaces between, floats rounded.
	static void Print(params object[] parts)
	{
		// Only floats are formatted, so 10.2f prints 10.2 and 3.4561f prints 3.456; other parts
		// print by their own ToString.
		Console.WriteLine(string.Join(" ", Array.ConvertAll(parts, part => part is float number ? number.ToString("0.###") : part)));
	}
	
	/// <summary>
	/// The object is parented before the component is added, so T lands on a named child of parent,
	/// or on a root object without one.
	/// </summary>
	public static T Make<T>(string name, Component parent = null) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		if(parent != null)
			gameObject.transform.parent = parent.transform;
		return gameObject.AddComponent<T>();
	}
	
	/// <summary>
	/// A new level with fresh saved data: the global object, the HUD with 30 seconds on its time
	/// indicator, and the player, woken by one frame.
	/// </summary>
	public static Player Scene()
	{
		// Reset drops the earlier demo's objects, Invokes, coroutines and Destroys and puts time
		// at 0 with scale 1; the new PropertyList wipes saved stars, accuracies and unlocks.
		FrameDriver.Reset();
		GameEngineSingleton<GameEngineStorage>.Instance.plist = new PropertyList();
		Application.LoadLevel("Alps 1");
		Global global = Make<Global>("Global");
		// The HUD's fields are filled before the frame, since HUD.Start subscribes through
		// timeIndicator.
		global.hud = Make<HUD>("HUD");
		global.hud.timeIndicator = Make<TimeIndicator>("Time", global.hud);
		global.hud.timeIndicator.timeLeft = 30;
		global.hud.configurationControls = new GameObject("Configuration");
		Player player = Make<Player>("Player");
		// This frame of 0.02 s runs Awake and Start, which set Global.global and Global.player and
		// subscribe the HUD.
		FrameDriver.Step();
		return player;
	}
	
	static Helicopter MakeHelicopter(string name, float speed, int spawnChance)
	{
		Helicopter helicopter = Make<Helicopter>(name);
		helicopter.gameObject.AddComponent<Animator>();
		helicopter.transform.position = new Vector3(0, 100, 0);
		helicopter.transform.forward = new Vector3(-1, 0, 0);
		helicopter.transformRotorFront = Make<Transform>("RotorFront", helicopter).transform;
		helicopter.transformRotorBack = Make<Transform>("RotorBack", helicopter).transform;
		helicopter.speed = speed;
		helicopter.spawnChance = spawnChance;
		return helicopter;
	}
	
	// 51 frames of 0.02 s: 1.02 s, in which rotors at 10 turns a second turn 10.2 times.
	public static Helicopter[] Helicopters()
	{
		Print("\n== Helicopter ==");
		Scene();
		// Moving has speed and full chance, Unspawned a chance of 0 and Stationary a speed of 0,
		// so each print shows the effect of one setting.
		Helicopter[] helicopters = { MakeHelicopter("Moving", 10, 100), MakeHelicopter("Unspawned", 10, 0), MakeHelicopter("Stationary", 0, 100) };
		FrameDriver.Step(51);
		foreach(Helicopter helicopter in helicopters)
		{
			// A destroyed helicopter converts to false, so its transform isn't read.
			if(helicopter)
				Print(helicopter.name, "speed", helicopter.speed, "position", helicopter.transform.position, "animator stopped", helicopter.GetComponent<Animator>().stopped, "rotor forward", helicopter.transformRotorFront.forward);
			else
				Print(helicopter.name, "destroyed");
		}
		return helicopters;
	}
	
	public static LandingBeamBillboard Billboard()
	{
		Print("\n== LandingBeamBillboard ==");
		Scene();
		// (0, -0.6, 0.8) already has length 1, as 0.36 + 0.64 = 1; as the scene's only camera it
		// is Camera.main.
		Make<Camera>("Camera").transform.forward = new Vector3(0, -0.6f, 0.8f);
		LandingBeamBillboard billboard = Make<LandingBeamBillboard>("Billboard");
		FrameDriver.Step();
		Print("camera forward", Camera.main.transform.forward, "billboard forward", billboard.transform.forward);
		return billboard;
	}
	
	/// <summary>
	/// A platform at x 40 with y scale 2, two 3-wide planes that scroll, and a trigger box 50 up on
	/// the beam's layer; with ceiling, a solid box whose underside is 119.5 up.
	/// </summary>
	public static LandingPlatform Platform(bool ceiling)
	{
		Scene();
		LandingPlatform platform = Make<LandingPlatform>("Platform");
		platform.transform.position = new Vector3(40, 0, 0);
		platform.transform.localScale = new Vector3(1, 2, 1);
		platform.beamGameObject = Make<MeshRenderer>("Beam", platform).gameObject;
		platform.beamGameObject.transform.position = platform.transform.position;
		platform.textTime = Make<TMPro.TextMeshPro>("TextTime", platform);
		platform.planeLeft = Plane("PlaneLeft", platform);
		platform.planeRight = Plane("PlaneRight", platform);
		platform.materialLandingArea = new Material { name = "LandingArea" };
		// 1 << 8 is 256, the mask of layer 8 alone, the layer Box gives each box.
		platform.beamInterceptLayerMask = 1 << 8;
		Box(50, true);
		if(ceiling)
			Box(120, false);
		FrameDriver.Step();
		return platform;
	}
	
	static MeshRenderer Plane(string name, Component parent)
	{
		MeshRenderer plane = Make<MeshRenderer>(name, parent);
		plane.transform.localScale = new Vector3(3, 1, 3);
		plane.sharedMaterial = new Material { name = "Scrolling" };
		plane.sharedMaterial.SetVector("_V_VC_MainTex_Scroll", new Vector2(0.5f, 0));
		return plane;
	}
	
	/// <summary>
	/// The box is 10 wide and deep and 1 high, centred at x 40 over the platform, so its faces lie
	/// half a unit above and below height.
	/// </summary>
	static void Box(float height, bool isTrigger)
	{
		BoxCollider box = Make<BoxCollider>("Box");
		box.isTrigger = isTrigger;
		box.gameObject.layer = 8;
		box.transform.position = new Vector3(40, height, 0);
		box.transform.localScale = new Vector3(10, 1, 10);
	}
	
	public static LandingPlatform Platforms()
	{
		Print("\n== LandingPlatform ==");
		// Read at once: the second Platform call resets the scene.
		float noCeiling = Platform(false).beamGameObject.transform.localScale.y;
		LandingPlatform platform = Platform(true);
		platform.isIntermediate = true;
		Print("beam scale y: no ceiling", noCeiling, "ceiling", platform.beamGameObject.transform.localScale.y, "shown", platform.beamGameObject.activeSelf);
		// 25 frames are 0.5 s.
		FrameDriver.Step(25);
		Print("landing alpha", platform.materialLandingArea.color.a, "extent", platform.GetHorizontalExtent(), "world x", platform.GetWorldPositionX());
		platform.Activate();
		platform.isTouched = true;
		platform.Restart();
		Print("activated", platform.beamGameObject.activeSelf, "touched", platform.isTouched);
		Global.global.hud.timeIndicator.timeLeft = 3.456f;
		platform.Landed();
		// Taken after Landed, because reading MeshRenderer.material replaces sharedMaterial with a
		// copy, so a reference taken earlier might not be the plane's material.
		Material material = platform.planeRight.sharedMaterial;
		Print("landed: time", platform.textTime.text, "right plane", material.name, "scroll", material.GetVector("_V_VC_MainTex_Scroll"), "offset", material.mainTextureOffset);
		// 100 frames are 2 s; the 30 after them are 0.6 s.
		FrameDriver.Step(100);
		Print("2 s on: beam y", platform.beamGameObject.transform.position.y, "plane alpha", material.color.a, "text alpha", platform.textTime.alpha, "active", platform.gameObject.activeSelf);
		FrameDriver.Step(30);
		Print("0.6 s on: active", platform.gameObject.activeSelf);
		return platform;
	}
	
	public static void Success(Player player, float accuracy)
	{
		// Defs.PercentToStars maps 95.5 to 3 stars and 80.5 to 2, the accuracies the demos pass.
		player.finalLandingResult = LandingResult.Success;
		player.landingAccuracy = accuracy;
		player.flyingHeight = 12.3f;
		player.jumpOffSpeed = 85;
		player.highestSpeed = 28;
		player.landingSpeed = 15;
	}
	
	public static RewardItem Reward(RewardConditionType type, string name, int value = 0)
	{
		// For example LevelFinishedWithGold Alps 1; a null name adds nothing, so the accuracy
		// reward's unlock key is RewardOverallAccuracy90Unlocked.
		return new RewardItem { rewardText = type + " " + name, conditionType = type, conditionName = name, conditionValue = value };
	}
	
	/// <summary>
	/// The results screen over a new level, Alps 1, in the given mode: setup gives the jump (and
	/// any earlier progress), a frame passes, the menu opens and 3 seconds of frames run.
	/// </summary>
	public static MenuSummary Summary(GameModeDefinition mode, Action<Player> setup)
	{
		// Scene comes first, so its fresh PropertyList starts every reward locked and every level
		// without stars before setup adds earlier progress.
		Player player = Scene();
		profile.selectedGameModeDefinition = mode;
		profile.selectedEventDefinition = alps;
		profile.selectedLevelDefinition = alps.levels[0];
		// Replaced on each call, because the RewardManager singleton outlives scenes.
		GameEngineSingleton<RewardManager>.Instance.rewardItems = new System.Collections.Generic.List<RewardItem>
		{
			Reward(RewardConditionType.LevelFinishedWithBronze, "Alps 1"),
			Reward(RewardConditionType.LevelFinishedWithGold, "Alps 1"),
			Reward(RewardConditionType.EventFinishedWithSilver, "Alps"),
			Reward(RewardConditionType.EventFinishedWithGold, "Alps"),
			Reward(RewardConditionType.EventFinished, "Alps"),
			Reward(RewardConditionType.OverallAccuracy, null, 90)
		};
		
		MenuSummary menu = Make<MenuSummary>("MenuSummary");
		menu.buttonAction = Make<Button>("Action", menu);
		menu.buttonRestart = Make<Button>("Restart", menu);
		menu.buttonBack = Make<Button>("Back", menu);
		menu.labelHeader = Make<Text>("Header", menu);
		menu.labelAction = Make<Text>("ActionLabel", menu);
		menu.imageFail = Make<Image>("Fail", menu);
		menu.panelProgress = Make<Progress>("Progress", menu);
		menu.panelProgress.imageProgress = Make<Image>("Fill", menu.panelProgress);
		menu.panelStars = Make<Stars>("Stars", menu);
		menu.panelStars.stars = new[] { new GameObject("Star1"), new GameObject("Star2"), new GameObject("Star3") };
		menu.labelJumpOffSpeedValue = Make<Text>("JumpOffSpeed", menu);
		menu.labelMaximumSpeedValue = Make<Text>("MaximumSpeed", menu);
		menu.labelFlyHeightValue = Make<Text>("FlyHeight", menu);
		menu.labelLandingSpeedValue = Make<Text>("LandingSpeed", menu);
		menu.canvasGroupsStats = Make<CanvasGroup>("Stats", menu);
		menu.audioStar = Make<AudioSource>("StarChime", menu);
		
		// setup runs once every field is wired and before the frame, so the frame that starts the
		// menu finds the jump already set.
		setup(player);
		FrameDriver.Step();
		menu.OnMenuOpen();
		FrameDriver.Step(150);
		return menu;
	}
	
	/// <summary>
	/// A 95.5% landing on Alps 1 in career, with Alps 2 already at 2 stars and 85%.
	/// </summary>
	public static MenuSummary SummarySuccess()
	{
		Print("\n== MenuSummary on a success ==");
		GameEngine.buildConfiguration.leaderboardsSupported = true;
		MenuSummary menu = Summary(career, player =>
		{
			// With Alps 2 at 2 stars, GetEventStars gives at most 2; if Alps 1 is stored as 95,
			// the overall accuracy is (85 + 95) / 2 = 90, the accuracy reward's 90.
			profile.SetLevelStars(career, alps, alps.levels[1], 2);
			profile.SetLevelAccuracy(career, alps, alps.levels[1], 85);
			Success(player, 95.5f);
		});
		Print(menu.labelHeader.text, menu.labelAction.text, "stats", menu.labelFlyHeightValue.text, menu.labelJumpOffSpeedValue.text, menu.labelMaximumSpeedValue.text, menu.labelLandingSpeedValue.text);
		Print("stars", Array.FindAll(menu.panelStars.stars, star => star.activeSelf).Length, "chimes", menu.audioStar.timesPlayed, "last pitch", menu.audioStar.pitch, "bar", menu.panelProgress.imageProgress.fillAmount);
		Print("Alps 1 best", profile.GetLevelStars(career, alps, alps.levels[0]), "stars", profile.GetLevelAccuracy(career, alps, alps.levels[0]), "%");
		foreach(RewardItem item in GameEngineSingleton<RewardManager>.Instance.rewardItems)
			Print("reward", item.rewardText, "unlocked", item.isUnlocked);
		// ^1 is the last score submitted; with none this throws.
		Print("leaderboard score", GameEngineSingleton<GameEngineGameCenter>.Instance.submittedScores[^1].score);
		menu.OnActionClicked();
		// SetLastPlayedLevel writes this key as event then level, such as Alps/Alps 2; none prints
		// when nothing was stored.
		Print("action loads", Application.loadedLevelName, "last played", plist.getString("LastPlayedLevel/Career", "none"));
		return menu;
	}
	
	/// <summary>
	/// The time failure leaves 0.01 s, which Summary's single 0.02 s frame takes below 0, so
	/// TimeIndicator clamps it and calls onTimeUp, and the HUD sets hasTimeout.
	/// </summary>
	public static Action<Player>[] failures =
	{
		player => player.hasOverstepped = true,
		player => Global.global.hud.timeIndicator.timeLeft = 0.01f,
		player => player.finalLandingResult = LandingResult.Fail,
		player => player.hasCollided = true,
		player => player.hasMissedIntermediate = true
	};
	
	public static MenuSummary SummaryFailures()
	{
		Print("\n== MenuSummary on failures ==");
		MenuSummary menu = null;
		foreach(Action<Player> failure in failures)
		{
			// Each call builds a new scene, so only the last menu, the missed intermediate, is
			// kept.
			menu = Summary(career, failure);
			Print(menu.labelHeader.text, menu.labelAction.text, "stats shown", menu.canvasGroupsStats.gameObject.activeSelf, "stars shown", menu.panelStars.gameObject.activeSelf);
		}
		menu.OnActionClicked();
		Print("RETRY loads", Application.loadedLevelName);
		// At scale 0 a frame adds no time, so the print shows whether restart brings the scale
		// back.
		Time.timeScale = 0;
		menu.OnRestartClicked();
		// This player has no timeout yet, so if the 0.01 s runs out next frame, hasTimeout shows
		// whether the HUD's handler is still subscribed.
		Global.global.hud.timeIndicator.timeLeft = 0.01f;
		FrameDriver.Step();
		Print("restart: time scale", Time.timeScale, "timeout after leaving", Global.player.hasTimeout);
		// The level is set back to Alps 1, and the two prints tell a load made in the click from
		// one made a frame later.
		Application.LoadLevel("Alps 1");
		menu.OnBackToMenuClicked();
		Print("back to menu: at once", Application.loadedLevelName);
		FrameDriver.Step();
		Print("a frame later", Application.loadedLevelName);
		return menu;
	}
	
	/// <summary>
	/// A party round: the second of two party players lands at 80.5% after two rounds with 70 in all.
	/// </summary>
	public static MenuSummary Party()
	{
		Print("\n== Party mode ==");
		// setup runs after Scene, so the PartyPlayer objects belong to the new scene and wake in
		// the frame after it.
		MenuSummary menu = Summary(new GameModeDefinition { gameMode = GameMode.Career, isPartyMode = true }, player =>
		{
			profile.partyPlayers = new[] { Make<PartyPlayer>("Party1"), Make<PartyPlayer>("Party2") };
			// The first keeps the default index 0.
			profile.partyPlayers[1].index = 1;
			profile.partyPlayer = profile.partyPlayers[1];
			profile.partyPlayer.accuracyTotal = 70;
			profile.partyPlayer.lastRoundPlayed = 2;
			Success(player, 80.5f);
		});
		PartyPlayer partyPlayer = profile.partyPlayer;
		Print(partyPlayer.playerName, "round", partyPlayer.accuracyRound, "total", partyPlayer.accuracyTotal, "average", partyPlayer.accuracy, "restart shown", menu.buttonRestart.gameObject.activeSelf, "action shown", menu.buttonAction.gameObject.activeSelf);
		PartyPlayer first = profile.partyPlayers[0];
		Print(first.playerName, "enabled", first.isEnabled, "won", first.wonRounds, "average", first.accuracy);
		partyPlayer.Reset();
		Print("after reset: total", partyPlayer.accuracyTotal, "rounds", partyPlayer.lastRoundPlayed, "name", partyPlayer.playerName);
		return menu;
	}
	
	public static RewardBubble MakeBubble(RewardItem item)
	{
		// Scene first, since its new PropertyList would wipe the unlock set below.
		Scene();
		RewardBubble bubble = Make<RewardBubble>("Bubble");
		bubble.gameObject.AddComponent<AudioSource>();
		bubble.rewardText = Make<Text>("Text", bubble);
		bubble.rewardCondition = Make<Text>("Condition", bubble);
		bubble.rewardImage = Make<Image>("Image", bubble);
		bubble.labelImageText = Make<Text>("ImageText", bubble);
		bubble.rewardItem = item;
		// Stored in this scene's plist before the frame in which the bubble wakes.
		item.isUnlocked = true;
		FrameDriver.Step();
		return bubble;
	}
	
	public static RewardBubble Bubble()
	{
		RewardItem gold = Reward(RewardConditionType.EventFinishedWithGold, "Alps");
		gold.rewardSprite = new Sprite();
		gold.rewardImageText = "GOLD";
		gold.rewardImageTextColor = new Color(1, 0.8f, 0);
		Print("\n== RewardBubble ==");
		RewardBubble bubble = MakeBubble(gold);
		
		// The bubble's animation calls these in turn.
		bubble.Show();
		bubble.OnFullyVisible();
		bubble.OnAnimationDone();
		Print(bubble.rewardText.text, "-", bubble.rewardCondition.text, "- image text", bubble.labelImageText.text, "shown", bubble.labelImageText.gameObject.activeSelf, "sound played", bubble.GetComponent<AudioSource>().timesPlayed);
		// 10 frames are 0.2 s.
		FrameDriver.Step(10);
		Print("0.2 s later: bubble there", (bool)bubble);
		return bubble;
	}
	
	static TutorialText Hint(string name)
	{
		TutorialText hint = Make<TutorialText>(name);
		// Fade script and text share one object, since TextMeshProFadeOut changes the TextMeshPro
		// on its own object.
		Make<TextMeshProFadeOut>("Text", hint).gameObject.AddComponent<TMPro.TextMeshPro>();
		return hint;
	}
	
	static void PrintHint(TutorialText hint)
	{
		// A hint's one child is its Text, so each call prints one line.
		foreach(Transform text in hint.transform)
			Print(hint.name, "triggered", hint.triggered, "text shown", text.gameObject.activeSelf, "alpha", text.GetComponent<TMPro.TextMeshPro>().alpha,
				"input locked", Global.player.inputLocked, "time scale", Time.timeScale, "configuration shown", Global.global.hud.configurationControls.activeSelf);
	}
	
	/// <summary>
	/// An intro hint shown when the cinematic opening ends, and a jump hint in a box that waits for
	/// it, then pauses the game until the player's input.
	/// </summary>
	public static TutorialText Tutorial()
	{
		Print("\n== TutorialText ==");
		Player player = Scene();
		// Locked first, so the prints show whether triggering the jump hint unlocks input.
		player.inputLocked = true;
		TutorialText intro = Hint("Intro");
		intro.triggerOnCinematicOpeningDone = true;
		TutorialText jump = Hint("Jump");
		jump.triggerOnBox = true;
		// Jump waits on Intro, so the first OnTriggerEnter below comes before Intro triggers and
		// the second after.
		jump.preTriggered = new[] { intro };
		jump.hideConfiguration = true;
		jump.unlockInputOnTrigger = true;
		jump.pausePlayer = true;
		jump.resumePlayer = true;
		Collider collider = player.gameObject.AddComponent<BoxCollider>();
		FrameDriver.Step();
		
		jump.OnTriggerEnter(collider);
		PrintHint(jump);
		intro.OnCinematicOpenDone();
		jump.OnTriggerEnter(collider);
		PrintHint(jump);
		// The input reaches the jump hint only if triggering made it the player's active hint.
		Global.player.activeTutorialText.PlayerInput();
		// 25 and then 26 frames make 51 from the input, the 1.02 s the last print names, while the
		// time scale is 1.
		FrameDriver.Step(25);
		PrintHint(jump);
		FrameDriver.Step(26);
		Print("1.02 s later: hint there", (bool)jump, "active hint cleared", Global.player.activeTutorialText == null);
		return jump;
	}
}
