// The host's part, which Unity plays in the game: it makes the scenes in code, loads MainMenu, and
// turns typed lines into clicks, key presses, time, collisions and triggers (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Every command ends with one frame of this length, so each timing in the tests is a multiple
	/// of a tenth of a second.
	/// </summary>
	const float FrameTime = 0.1f;

	public static void Main(){
		Start();
		string line;
		// Reading stops at end of input or once a script's Application.Quit call has set
		// Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Registers the scenes in build order and loads the first, MainMenu.
	/// </summary>
	public static void Start(){
		// Clearing first lets Start run again in the same process, as each test does, without
		// doubling the list. The list index is the build index, so MainMenu is 0 and Level n is n
		// + 2.
		Engine.scenes.Clear();
		Engine.scenes.Add(new KeyValuePair<string, Action>("MainMenu", MainMenu));
		Engine.scenes.Add(new KeyValuePair<string, Action>("BusSelection", BusSelection));
		Engine.scenes.Add(new KeyValuePair<string, Action>("LevelSelection", LevelSelection));
		for (int number = 1; number <= 8; number++) {
			// A fresh copy per pass is needed because the for variable is one shared variable; a
			// lambda capturing it directly would see 9 when it runs.
			int level = number;
			Engine.scenes.Add(new KeyValuePair<string, Action>("Level" + level, () => Level(level)));
		}
		// Both statics outlive a scene, so a quit or a pause left from an earlier run would
		// otherwise stop the loop or freeze time.
		Engine.quit = false;
		Time.timeScale = 1;
		// LoadLevel only marks the scene as pending; this Frame builds MainMenu and runs its
		// Awake, Start and Update.
		Application.LoadLevel(0);
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Runs one typed command, then a frame of 0.1 s; wait runs frames for its seconds instead.
	/// </summary>
	public static void Run(string line){
		// Words are split on single spaces. An empty line gives one empty word and falls to the
		// unknown-command case.
		string[] words = line.Trim().Split(' ');
		string last = words[words.Length - 1];
		// The target name is every word between the command and the last one, so "enter park
		// animation Player" targets "park animation" with "Player" as the other body. For send it
		// is looked up but not used.
		GameObject target = GameObject.Find(string.Join(" ", words.Skip(1).Take(words.Length - 2)));
		switch (words[0]) {
		case "send":
			int number;
			bool flag;
			// Only the last word becomes the argument: none for two words, else an int, then a
			// bool, else the text itself. So "send LevelButtonClicked 2" passes 2 and "send
			// TouchButton true" passes true.
			object value = words.Length < 3 ? null : int.TryParse(last, out number) ? number : bool.TryParse(last, out flag) ? flag : (object)last;
			// The message goes to each active object, and DontRequireReceiver keeps objects
			// without the method silent.
			foreach (GameObject item in GameObject.FindObjectsOfType<GameObject>())
				item.SendMessage(words[1], value, SendMessageOptions.DontRequireReceiver);
			break;
		case "key":
			KeyCode key;
			// A name that is no KeyCode is dropped. Frame clears keysDown at its end, so the key
			// is down for just the one frame run below.
			if (Enum.TryParse(last, out key))
				Engine.keysDown.Add(key);
			break;
		case "wait":
			// The loop runs one frame fewer than seconds / 0.1 rounded, since the frame after the
			// switch makes up the last one: wait 2.8 gives 27 frames here plus 1, 2.8 s in all.
			for (int frames = (int)Math.Round(float.Parse(last) / FrameTime); frames > 1; frames--)
				Engine.Frame(FrameTime);
			break;
		case "collide":
		case "enter":
		case "exit":
			// The other body is a new object named and tagged by the last word. It is taken out of
			// the scene list so that Find and broadcasts never reach it and it is not kept after
			// this line.
			GameObject other = new GameObject(last) { tag = last };
			Engine.objects.Remove(other);
			Collider collider = other.AddComponent<Collider>();
			// A missing target sends nothing, yet the frame below still runs.
			if (words[0] == "collide" && target != null)
				target.SendMessage("OnCollisionEnter", new Collision { collider = collider }, SendMessageOptions.DontRequireReceiver);
			else if (target != null)
				target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider, SendMessageOptions.DontRequireReceiver);
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			// Returning skips the frame, so an unknown line spends no game time.
			return;
		}
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Objects made while a scene is built are not logged, since Engine.building mutes SetActive.
	/// An inactive object gets no Awake or Start until it is shown.
	/// </summary>
	static GameObject Make(string name, bool active = true){
		GameObject item = new GameObject(name);
		item.SetActive(active);
		return item;
	}

	static T Make<T>(string name, bool active = true) where T : Component, new() {
		return Make(name, active).AddComponent<T>();
	}

	static void MainMenu(){
		// Creation order matters here: Engine finds scripts in the order they were made and calls
		// Awake, Start and Update in that order.
		MainMenuScriptNew menu = Make<MainMenuScriptNew>("MainMenu");
		menu.MainMenuButtons = Make("MainMenuButtons");
		menu.ads = Make("ads", false);
		menu.RateUsDialog = Make("RateUsDialog", false);
		menu.ExitDialog = Make("ExitDialog", false);
		MainMenuAnimationScript slideshow = Make<MainMenuAnimationScript>("Slideshow");
		slideshow.img1 = Make("img1", false);
		slideshow.img2 = Make("img2", false);
		slideshow.img3 = Make("img3", false);
		slideshow.img4 = Make("img4", false);
		Make<TouchPad>("TouchToggle");
	}

	static void BusSelection(){
		BusSelectionScriptNew showroom = Make<BusSelectionScriptNew>("Showroom");
		showroom.MainCamera = Make<Animator>("ShowroomCamera");
		showroom.cashText = Make<Text>("CashText");
		showroom.BusPriceText = Make<Text>("BusPriceText");
		// Three prices for four vehicles; the tests read 3000 on bike2 and 9000 on bike4.
		showroom.busPrices = new[] { 3000, 6000, 9000 };
		showroom.Locked = Make("Locked", false);
		showroom.BuyButton = Make("BuyButton", false);
		showroom.BuyDialog = Make("BuyDialog", false);
		showroom.NotEnoughCashDialog = Make("NotEnoughCashDialog", false);
		showroom.leftButton = Make("LeftButton");
		showroom.rightButton = Make("RightButton");
		showroom.bike1 = Make("bike1", false);
		showroom.bike2 = Make("bike2", false);
		showroom.bike3 = Make("bike3", false);
		showroom.bike4 = Make("bike4", false);
		showroom.Stat1 = new Sprite { name = "Stat1" };
		showroom.Stat2 = new Sprite { name = "Stat2" };
		showroom.Stat3 = new Sprite { name = "Stat3" };
		showroom.Stat4 = new Sprite { name = "Stat4" };
		showroom.Statimg = Make<Image>("Statimg");
		// The turntable turns 30 degrees a second; the turntable test checks this over one second.
		Make<RotateScript>("Turntable").speed = 30;
	}

	static void LevelSelection(){
		// Lock1 to Lock8 start shown, one per level, in level order.
		Make<LevelSelectionScript>("LevelSelection").locks = Enumerable.Range(1, 8).Select(n => Make("Lock" + n)).ToArray();
		Make<AudioSource>("buttonclick");
		Make<Image>("Loading").enabled = false;
	}

	/// <summary>
	/// Odd levels tell a crash, even ones the news without one. The objects whose Start finds
	/// "Main Camera" come before CarAccident, whose Start hides it.
	/// </summary>
	static void Level(int number){
		CameraSwitchScript cameras = Make<CameraSwitchScript>("Main Camera");
		cameras.Camera1 = Make("Camera1");
		cameras.Camera2 = Make("Camera2", false);
		GamePlayScript gamePlay = Make<GamePlayScript>("GamePlay");
		gamePlay.PauseDialog = Make("PauseDialog", false);
		gamePlay.GameCompleteDailog = Make("GameCompleteDailog", false);
		gamePlay.GameOverDailog = Make("GameOverDailog", false);
		gamePlay.Buttons = new[] { Make("PauseButton"), Make("CameraButton") };
		Make<AudioSource>("GPSound");
		Make<AudioSource>("LevelCompleteSound");
		selectedHelicopter helicopters = Make<selectedHelicopter>("Helicopters");
		helicopters.Helicopter1 = Make("Helicopter1", false);
		helicopters.Helicopter2 = Make("Helicopter2", false);
		helicopters.Helicopter3 = Make("Helicopter3", false);
		helicopters.Helicopter4 = Make("Helicopter4", false);
		// The engine script stops the AudioSource on its own object, so the source must sit on
		// this same "Helipcopter" object.
		Make<HelicopterEngineScript>("Helipcopter").gameObject.AddComponent<AudioSource>();
		GameObject controls = Make("Helicopter Controls");
		GameObject news = Make("NewsText");
		news.AddComponent<Text>();
		news.AddComponent<RandomNews>();
		GameObject carCamera = Make("CarCamera");
		foreach (string sound in new[] { "CarRaceSound", "AccidentSound" })
			Make<AudioSource>(sound);
		Make<HelicopterParkingScript>("park animation").controlsAnchor = new[] { controls };
		foreach (string name in new[] { "ParkingBg", "parkingbar", "AnchorCamera", "CameraMan", "AnchorGirl", "AnchorParking" })
			Make(name);
		// The bar starts with zero width on x. Parking grows it, and leaving the pad sets it back
		// to 0.
		GameObject.Find("parkingbar").transform.localScale = new Vector3(0, 1, 1);
		Make<WaterHit>("Water");
		// Odd levels end here, so the Story, its trigger and CarPassSound exist only in even
		// levels. In those levels the CarAccident script sits on ControlSwitch instead of
		// PlayerCar.
		if (number % 2 == 1) {
			Make("AccidentCamera");
			Make<CarAccident>("PlayerCar");
			return;
		}
		Make<CarAccident>("ControlSwitch");
		Level2Story story = Make<Level2Story>("Story");
		// The story gets the same two-button array as GamePlay, so both hide and show the same
		// objects.
		story.buttons = gamePlay.Buttons;
		story.NewsText = news;
		story.CarCamera = carCamera;
		Make<SoundColliderHit>("CarPassTrigger");
		Make<AudioSource>("CarPassSound");
	}
}
