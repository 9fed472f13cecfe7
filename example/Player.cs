// The Unity player's part, which Unity can't play here: it builds a level scene on the engine
// stand-in in stubs/, runs its frames and passes typed commands on as joystick touches, button
// clicks and trigger contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Player {

	/// <summary>
	/// One frame's length in real seconds; wait and every other command step the engine by this
	/// amount.
	/// </summary>
	public const float Frame = 1f / 60;
	// Scene 0 is the menu and scenes 1 to LastLevel are the levels in the build.
	const int LastLevel = 12;
	/// <summary>
	/// Build makes one UIPanel object for each name; State and the tests list the ones at alpha 1
	/// in this order.
	/// </summary>
	public static readonly string[] Panels = { "GamePlayPanel", "LaveledFailed", "PausedPanel", "LaveledSuccess", "CloudeHintPanel", "CommingSoonPanel" };
	/// <summary>
	/// State lists only keys whose stored value is not 0, and a key never set reads 0.
	/// </summary>
	static readonly string[] ProgressKeys = { "PPOne", "PPTwo", "PPThree", "PPFour", "PPFive", "PPSix", "PPSeven", "PPEight", "PPNine", "PPTen", "PPEleven", "PPTwelve" };

	static readonly Dictionary<string, string> JoyStickEvents = new Dictionary<string, string> {
		{ "up", "JoyStickMoveUP" }, { "down", "JoyStickMoveDown" }, { "left", "JoyStickMoveLeft" },
		{ "right", "JoyStickMoveRight" }, { "release", "JoyStickPressedEnd" }
	};
	static readonly Dictionary<string, string> Buttons = new Dictionary<string, string> {
		{ "pause", "PauseButton" }, { "resume", "ResumeButton" }, { "menu", "MainmenuButton" },
		{ "restart", "RestartButton" }, { "next", "NextButton" }, { "rate", "RateButton" }, { "icon 1", "Icon1" }, { "icon 2", "Icon2" },
		{ "icon 3", "Icon3" }, { "icon 4", "Icon4" }, { "icon 5", "Icon5" }, { "icon 6", "Icon6" }
	};

	// The loaded scene's objects, as its Inspector links them.
	public static GamePlay Game;
	/// <summary>
	/// Build sets these at each level load; loading scene 0 leaves them pointing at the last
	/// level's objects, because Build makes none there.
	/// </summary>
	public static GameObject Lion, MainCamera, JoyStick, Map;
	public static List<TargetScript> Targets;

	/// <summary>
	/// Takes the level from the first argument (default 1) and exits with 1 outside 1 to LastLevel;
	/// then it runs one command for each input line until input ends.
	/// </summary>
	static int Main(string[] args){
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		if(level < 1 || level > LastLevel){
			Console.WriteLine("Levels are 1 to " + LastLevel + ".");
			return 1;
		}
		Start(level);
		Console.WriteLine(State());
		string line;
		while((line = Console.ReadLine()) != null){
			// Collapses runs of spaces, so "  icon   2 " becomes "icon 2" and matches Buttons; a
			// blank line becomes empty and is skipped.
			line = string.Join(" ", line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			if(line == ""){
				continue;
			}
			if(!Command(line)){
				Console.WriteLine("Unknown command: " + line);
				continue;
			}
			// State finds panels and the sound source by name among the loaded scene's objects,
			// and scene 0 builds none.
			if(Application.loadedLevel == 0){
				Console.WriteLine("Scene 0 is the main menu, which holds none of this project's scripts: the run ends.");
				return 0;
			}
			Console.WriteLine(State());
		}
		return 0;
	}

	/// <summary>Loads the scene of that level and runs its first frame.</summary>
	public static void Start(int level){
		// Load accepts scenes 0 to LastLevel and calls Build for each; it clears the previous
		// scene's objects and coroutines but keeps Time.timeScale.
		Engine.sceneCount = LastLevel + 1;
		Engine.buildScene = Build;
		Application.LoadLevel(level);
		Engine.Step(Frame);
	}

	/// <summary>Carries out one typed command; false when it is unknown.</summary>
	public static bool Command(string line){
		float seconds;
		// "wait s" steps round(s / Frame) frames, so "wait 3.9" is 234 frames and "wait 0.15" is
		// 9; text that doesn't parse falls through and is unknown.
		if(line.StartsWith("wait ") && float.TryParse(line.Substring(5), out seconds)){
			for(int frame = (int)Math.Round(seconds / Frame); frame > 0; frame--){
				Engine.Step(Frame);
			}
			return true;
		}
		if(JoyStickEvents.ContainsKey(line)){
			// An inactive joystick takes no touches.
			if(JoyStick.activeSelf){
				Lion.SendMessage(JoyStickEvents[line]);
			}
		}else if(line == "jump"){
			Lion.SendMessage("LionJumpButton");
		}else if(Buttons.ContainsKey(line)){
			Game.gameObject.SendMessage(Buttons[line]);
		}else if(line == "catch"){
			// Takes the first target still active in list order, Target1 before Target2. The Lion
			// is moved onto it and the trigger message is sent with the Lion's collider, since
			// there is no physics.
			TargetScript target = Targets.FirstOrDefault(t => t.gameObject.activeSelf);
			if(target == null){
				Console.WriteLine("No target is left in play.");
			}else{
				Lion.transform.position = target.transform.position;
				target.gameObject.SendMessage("OnTriggerEnter", Lion.GetComponent<Collider>());
			}
		}else{
			return false;
		}
		// Every other command gets one frame so its effects show in the next State; no frame is
		// stepped once the menu scene is loaded.
		if(Application.loadedLevel != 0){
			Engine.Step(Frame);
		}
		return true;
	}

	/// <summary>Builds the scene with that index as the level scene holds it; scene 0, the menu, holds none of it.</summary>
	static void Build(int scene){
		if(scene == 0){
			return;
		}
		foreach(string panel in Panels){
			new GameObject(panel).AddComponent<UIPanel>();
		}
		new GameObject("NGUICamera").AddComponent<AudioSource>();

		Lion = new GameObject("Lion");
		// TargetScript's trigger acts only on this tag, and catch passes this Collider.
		Lion.tag = "Player";
		Lion.AddComponent<Collider>();
		LionControl lionControl = Lion.AddComponent<LionControl>();
		lionControl.Gorilla = Lion.AddComponent<Animation>();
		lionControl.idle = Clip("idle");
		lionControl.run = Clip("run");
		lionControl.jump = Clip("jump");
		lionControl.JumpAttack = Clip("JumpAttack");
		lionControl.bite = Clip("bite");

		JoyStick = new GameObject("ETCJoystick");
		// ETCJoystick's Update moves the Lion forward by axisY.speed units per scaled second while
		// that axis is enabled.
		JoyStick.AddComponent<ETCJoystick>().controlledObject = Lion;
		lionControl.JoyStick = JoyStick;

		MainCamera = new GameObject("Main Camera");
		// With the Lion at the origin, CamFollowLion's Start records the offset (0, 5, -10) and
		// LateUpdate keeps it.
		MainCamera.transform.position = new Vector3(0, 5, -10);
		MainCamera.AddComponent<CamFollowLion>().Lion = Lion;
		CAMRotateArroundLion rotate = MainCamera.AddComponent<CAMRotateArroundLion>();
		rotate.Lion = Lion;
		// Running skips disabled scripts, so the camera doesn't orbit until something enables
		// this.
		rotate.enabled = false;

		Map = new GameObject("KGFMapSystem");

		Game = new GameObject("GamePlay").AddComponent<GamePlay>();
		Game.LionMainCamera = MainCamera;
		Game.ETJoyStick = JoyStick;
		Game.Die = Clip("Die");
		Game.Lion = Lion;
		Game.playerBloodbar = new GameObject("BloodBar").AddComponent<UISprite>();
		Game.EnemyesLabel = new GameObject("EnemyesLabel").AddComponent<UILabel>();
		Game.HintLabel = new GameObject("HintLabel").AddComponent<UILabel>();
		// One target more than the level's index: level 1 has 2 and level 12 has 13.
		Game.TotalEnmyes = scene + 1;
		Game.ShowHintPanel = true;
		Game.KGFMAPSystemOBJ = Map;

		Targets = new List<TargetScript>();
		for(int i = 1; i <= Game.TotalEnmyes; i++){
			TargetScript target = new GameObject("Target" + i).AddComponent<TargetScript>();
			target.gameObject.AddComponent<Collider>();
			// Odd-numbered targets sit at x -5 and even ones at x 5, 25 apart along z: Target1 at
			// (-5, 0, 25), Target2 at (5, 0, 50).
			target.transform.position = new Vector3(i % 2 == 0 ? 5 : -5, 0, 25 * i);
			target.gamePlay = Game;
			Targets.Add(target);
		}
	}

	static AnimationClip Clip(string name){
		return new AnimationClip { name = name };
	}

	/// <summary>Two lines on what the level shows and holds.</summary>
	public static string State(){
		ETCJoystick stick = JoyStick.GetComponent<ETCJoystick>();
		// The camera's mode in State comes from these two flags: follow alone reads "following",
		// and neither reads "still".
		bool follow = MainCamera.GetComponent<CamFollowLion>().enabled, rotate = MainCamera.GetComponent<CAMRotateArroundLion>().enabled;
		return string.Format("scene {0} | targets {1} | hint \"{2}\" | health {3:F2}, bar {4:F2} | timeScale {5} | panels: {6}\n" +
			"  player: {7} at {8} | joystick: speed {9}, axisX {10}, axisY {11}, {12} | camera: {13} at {14} | sound {15} | map {16} | url: {17} | progress: {18}",
			Application.loadedLevel, Game.EnemyesLabel.text, Game.HintLabel.text, GamePlay.palyerhealth, Game.playerBloodbar.fillAmount, Time.timeScale,
			string.Join(" ", Panels.Where(p => GameObject.Find(p).GetComponent<UIPanel>().alpha == 1f)),
			Lion.GetComponent<Animation>().playing ?? "none", Lion.transform.position,
			stick.axisY.speed, OnOff(stick.axisX.enable), OnOff(stick.axisY.enable), JoyStick.activeSelf ? "active" : "inactive",
			follow ? (rotate ? "following and rotating" : "following") : (rotate ? "rotating" : "still"), MainCamera.transform.position,
			OnOff(!GameObject.Find("NGUICamera").GetComponent<AudioSource>().mute), OnOff(Map.activeSelf), Application.openedURL ?? "none",
			string.Join(" ", ProgressKeys.Where(k => PlayerPrefs.GetInt(k) != 0).Select(k => k + "=" + PlayerPrefs.GetInt(k))));
	}

	static string OnOff(bool on){
		return on ? "on" : "off";
	}
}
