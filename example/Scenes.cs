/*
 * Builds each scene's objects in code when it loads. Register maps a scene index and name to a
 * builder method; EngineHost.Load calls that builder, then sends Awake and Start. The small
 * helpers create named objects under a parent and set their active state. A button is named after
 * its handler method, which is the name that Program's "click", "hold" and "release" look up.
 * Panels created inactive, and everything under them, cannot be found by those commands until a
 * script shows them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code with the objects, names, tags and inspector values that
/// the scripts look up; each button is named after the handler that it calls.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The name "MainMenu" must match the MainSceneName that Controller sets on each
		// UIController.
		EngineHost.Register(0, "MainMenu", MainMenu);
		EngineHost.Register(1, "Garage", Garage);
		EngineHost.Register(2, "Level", Level);
		EngineHost.Register(3, "AdScene", AdScene);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] types)
	{
		var o = new GameObject(name, types);
		// A null parent leaves the object at the root.
		o.transform.parent = parent?.transform;
		// While a scene is being built, SetActive does not send Awake, because AwakeActive returns
		// early; Load sends Awake once the builder has finished.
		o.SetActive(active);
		return o;
	}

	static GameObject Panel(string name, GameObject parent = null, bool active = true)
	{
		// A RectTransform makes Translate move anchoredPosition instead of position, and makes
		// Describe print anchoredPosition.
		return Make(name, parent, active, typeof(RectTransform));
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static Button Button(GameObject panel, Action onClick)
	{
		// The button object takes the delegate's method name. Passing ui.LoadGameLevel yields a
		// button named "LoadGameLevel", so "click LoadGameLevel" presses it.
		var button = Add<Button>(onClick.Method.Name, panel);
		button.onClick = onClick;
		return button;
	}

	static Text Text(GameObject panel, string name, string text = "")
	{
		var label = Add<Text>(name, panel);
		label.text = text;
		return label;
	}

	/// <summary>
	/// A disabled source; music and effects play when the scripts enable them, clicks only when played.
	/// </summary>
	static AudioSource Audio(GameObject o, string clip, bool playOnAwake)
	{
		var source = o.AddComponent<AudioSource>();
		// A null name gives a source with no clip; Controller uses one of these, and it sounds
		// only through a one-shot played with ButtonClickSound.
		source.clip = clip == null ? null : Clip(clip);
		source.playOnAwake = playOnAwake;
		// Starting disabled matters because enabling a playOnAwake source calls Play; if it
		// started enabled, nothing would sound when a script later turned it on.
		source.enabled = false;
		return source;
	}

	/// <summary>
	/// Assets are bare named objects, and a played sound is printed by that name.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Sprite Sprite(string name) { return new Sprite { name = name }; }

	static GameObject Music()
	{
		var music = Make("MusicController");
		Audio(music, "music", true);
		return music;
	}

	static UIController Controller(string name)
	{
		var ui = Add<UIController>(name);
		ui.MainSceneName = "MainMenu";
		ui.ButtonClickSound = Clip("click");
		Audio(ui.gameObject, null, false);
		return ui;
	}

	static void MainMenu()
	{
		var ui = Controller("UIController");
		ui.SoundOnImage = Sprite("SoundOn");
		ui.SoundOffImage = Sprite("SoundOff");
		ui.MusicOnImage = Sprite("MusicOn");
		ui.MusicOffImage = Sprite("MusicOff");

		ui.MainMenuPanel = Panel("MainMenuPanel");
		Button(ui.MainMenuPanel, ui.LoadGameLevel);
		Button(ui.MainMenuPanel, ui.StoreButton);
		Button(ui.MainMenuPanel, ui.MissionSelectionButton);
		Button(ui.MainMenuPanel, ui.ShareButton);
		Button(ui.MainMenuPanel, ui.MoreButton);

		// SettingPanel and QuitPanel start inactive, so their buttons stay unreachable until a
		// script activates the panel.
		ui.SettingPanel = Panel("SettingPanel", null, false);
		// The button's object, not the Button itself, is stored; its Image gives the sprite to
		// swap between on and off.
		ui.SoundButton = Button(ui.SettingPanel, ui.SoundControlerButton).gameObject;
		ui.SoundButton.AddComponent<Image>();
		ui.MusicButton = Button(ui.SettingPanel, ui.MusicControlerButton).gameObject;
		ui.MusicButton.AddComponent<Image>();
		Button(ui.SettingPanel, ui.Increase);
		Button(ui.SettingPanel, ui.Decrease);
		Button(ui.SettingPanel, ui.CloseButton);

		ui.QuitPanel = Panel("QuitPanel", null, false);
		Button(ui.QuitPanel, ui.YesButton);
		Button(ui.QuitPanel, ui.NoButton);
		Music();
	}

	static void Garage()
	{
		var store = Add<StoreManager>("StoreManager");
		Audio(store.gameObject, "click", false);
		store.LevelSelectSound = Clip("levelselect");
		store.MusicController = Music();

		store.mainPanel = Panel("MainPanel");
		store.CarsParent = Make("CarsParent", store.mainPanel);
		store.forSaleItems = new GameObject[3];
		store.ActiveItemIndicator = new Image[3];
		// forSaleItems, ActiveItemIndicator and itemsPrice are indexed together, so all three need
		// the same length of 3.
		for (int i = 0; i < 3; i++)
		{
			store.forSaleItems[i] = Make("Car" + i, store.CarsParent, false);
			store.ActiveItemIndicator[i] = Add<Image>("Indicator" + i, store.CarsParent);
		}
		// Prices line up with the cars: Car0 costs 0, Car1 costs 5000 and Car2 costs 15000.
		store.itemsPrice = new[] { 0, 5000, 15000 };
		Button(store.CarsParent, store.NextButton);
		Button(store.CarsParent, store.PreviousButton);
		store.buyButton = Button(store.CarsParent, store.BuyButton).gameObject;
		store.playButton = Button(store.CarsParent, store.PlayButton).gameObject;
		store.PriceImage = Panel("PriceImage", store.CarsParent);
		store.PriceImage.AddComponent<CanvasGroup>();
		store.price = Text(store.PriceImage, "PriceText");
		store.totalEarnedCash = Text(store.mainPanel, "CashText");
		Button(store.mainPanel, store.BackButton);

		store.LevelSelectionPanel = Panel("LevelSelectionPanel", store.mainPanel, false);
		var content = Panel("LevelContent", store.LevelSelectionPanel);
		content.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, 0);
		content.AddComponent<TouchScroll>();
		Action[] levels = { store.Level1Button, store.Level2Button, store.Level3Button, store.Level4Button, store.Level5Button };
		// ConvertAll keeps the order, so LevelButtons[i] belongs to level i + 1.
		store.LevelButtons = Array.ConvertAll(levels, level => Button(content, level));
		// The loop starts at 1, which leaves only Level1Button interactable.
		for (int i = 1; i < levels.Length; i++)
			store.LevelButtons[i].interactable = false;

		store.LessCashUIPanel = Panel("LessCashUIPanel", null, false);
		Button(store.LessCashUIPanel, store.OkButton);
	}

	/// <summary>
	/// The result texts are not stored in any field here, so they can be reached only by name.
	/// </summary>
	static void Results(GameObject panel, UIController ui)
	{
		Text(panel, "MissionRewardText");
		Text(panel, "overtakesText");
		Text(panel, "totalCashText");
		// RestartButton and HomeButton exist on the pause, failed and completed panels under one
		// name; Find returns the first active one.
		Button(panel, ui.RestartButton);
		Button(panel, ui.HomeButton);
	}

	static GameObject Trigger(string name, string tag, Vector3 position)
	{
		var o = Make(name);
		o.tag = tag;
		o.transform.position = position;
		// isTrigger must be true, or EngineHost.Trigger sends nothing and "enter" reports the
		// object as solid.
		o.AddComponent<BoxCollider>().isTrigger = true;
		return o;
	}

	static void Level()
	{
		// One count sets both RaceManager.totalCheckPoints and the number of checkpoint triggers
		// below, so the two always agree.
		const int checkPoints = 5;
		var ui = Controller("Manager");
		ui.GamePlayPanel = Panel("GamePlayPanel");
		ui.GamePlayPanel.AddComponent<CanvasGroup>().alpha = 0;
		Button(ui.GamePlayPanel, ui.PauseButton);
		// The nitro button is named directly, not after a handler, and has only onDown and onUp,
		// so it answers "hold" and "release" but not "click".
		var nos = Add<Button>("NosBoostButton", ui.GamePlayPanel);
		nos.onDown = ui.NosBosstButtonDown;
		nos.onUp = ui.NosBoostButtonUp;
		// The "speed" command overwrites this label's text.
		Text(ui.GamePlayPanel, "KMH Label", "0");
		Add<Image>("NosBar", ui.GamePlayPanel).fillAmount = 0;
		var wrongWay = Panel("WrongDirectionImage", ui.GamePlayPanel, false);

		ui.PausePanel = Panel("PausePanel");
		Button(ui.PausePanel, ui.ResumeButton);
		Button(ui.PausePanel, ui.RestartButton);
		Button(ui.PausePanel, ui.HomeButton);
		ui.LevelFailedPanel = Panel("LevelFailedPanel");
		Results(ui.LevelFailedPanel, ui);
		ui.LevelCompletedPanel = Panel("LevelCompletedPanel");
		Results(ui.LevelCompletedPanel, ui);
		Button(ui.LevelCompletedPanel, ui.LoadNextLevelButton);
		ui.dino = new GameObject[6];
		for (int i = 0; i < ui.dino.Length; i++)
			Audio(ui.dino[i] = Make("Dino" + i), "roar", true);
		Music();

		var race = Add<RaceManager>("RaceManager");
		race.totalCheckPoints = checkPoints;
		race.levelClearedReward = 5000;
		race.positionText = Text(ui.GamePlayPanel, "PositionText");
		race.currentLapText = Text(ui.GamePlayPanel, "LapText");
		race.totalLapText = Text(ui.GamePlayPanel, "TotalLapText");
		race.finishImage = Panel("FinishImage", ui.GamePlayPanel, false);
		race.opponentVehicles = new GameObject[4];
		for (int i = 0; i < race.opponentVehicles.Length; i++)
		{
			race.opponentVehicles[i] = Make("Opponent" + (i + 1));
			// Integer arithmetic lays out a 2×2 grid. The x values for i = 0 to 3 are -3, 3, -3,
			// 3, and the z values are 5, 5, 10, 10.
			race.opponentVehicles[i].transform.position = new Vector3(i % 2 * 6 - 3, 0, 5 + i / 2 * 5);
			race.opponentVehicles[i].AddComponent<RCCCarControllerV2>().maxspeed = 200f;
			race.opponentVehicles[i].AddComponent<OpponentScript>();
		}

		var level = Add<LevelManager>("LevelManager");
		Audio(level.gameObject, "nitro", true);
		level.raceManager = race.gameObject;
		level.opponentVehicles = race.opponentVehicles;
		level.startSound = new[] { Clip("three"), Clip("two"), Clip("one"), Clip("go") };
		level.DescriptionPanel = ui.descPanel = Panel("DescriptionPanel");
		level.descText1 = Text(level.DescriptionPanel, "DescText");
		level.lapText1 = Text(level.DescriptionPanel, "DescLapText");
		Button(level.DescriptionPanel, level.OKButton);
		level.gameplayPanel = ui.GamePlayPanel;
		level.countpanel = Panel("CountPanel", null, false);
		level.dinos = new GameObject[3];
		for (int i = 0; i < level.dinos.Length; i++)
			level.dinos[i] = Make("LevelDino" + i, null, false);
		level.playerVehicles = new GameObject[3];
		for (int i = 0; i < level.playerVehicles.Length; i++)
		{
			// All three player cars share the name "PlayerCar" and start inactive, so Find reaches
			// whichever one is active. Their maxspeed is 180, 200 and 220, and their engineTorque
			// is 2000, 2500 and 3000.
			var car = level.playerVehicles[i] = Make("PlayerCar", null, false);
			var controller = car.AddComponent<RCCCarControllerV2>();
			controller.maxspeed = 180f + 20f * i;
			controller.engineTorque = 2000f + 500f * i;
			car.AddComponent<PlayerScript>().WrongDirectionImage = wrongWay;
			car.AddComponent<PlayerCarExtraEffects>();
			foreach (string wheel in new[] { "Wheel_RL1", "Wheel_RR1", "Wheel_RL1F", "Wheel_RR1F" })
			{
				var o = Make(wheel, car);
				// Wheels whose names end in "F" get a hidden renderer and a disabled TyreRotate;
				// the other two stay visible.
				o.AddComponent<MeshRenderer>().enabled = !wheel.EndsWith("F");
				if (wheel.EndsWith("F"))
					o.AddComponent<TyreRotate>().enabled = false;
			}
		}
		Make("NosBoost");
		Make("NatureLines");

		for (int i = 1; i <= checkPoints; i++)
			Trigger(i + string.Empty, i == 1 ? "startingpoint" : i == checkPoints ? "endingpoint" : "CheckPoint", new Vector3(0, 0, 100 * i));
		Trigger("startcollider", "CheckPoint", new Vector3(0, 0, -10));
		for (int i = 0; i < 3; i++)
			Trigger("NosPickup", "NosPickup", new Vector3(0, 0, 150 + 100 * i));

		var respawn = Add<Playerrespawn>("Respawner");
		respawn.spawnPoints = new GameObject[3];
		for (int i = 0; i < 3; i++)
			respawn.spawnPoints[i] = Make("SpawnPoint" + (i + 1));
		// This spawn point sits at z 100, the same position as checkpoint "1".
		respawn.spawnPoints[0].transform.position = new Vector3(0, 0, 100);
		respawn.spawnPoints[1].transform.position = new Vector3(5, 0, 10);
		respawn.spawnPoints[1].transform.eulerAngles = new Vector3(0, 90, 0);
		respawn.spawnPoints[2].transform.position = new Vector3(-50, 0, 0);
		// The button is named "Respawn", after the handler.
		Button(ui.GamePlayPanel, respawn.Respawn);

		var camera = Add<Camera>("Camera");
		camera.transform.position = new Vector3(0, 10, -20);
		var billboard = Add<LookAtBehaviour>("Billboard");
		billboard.Target = camera.transform;
		billboard.transform.position = new Vector3(10, 0, 0);
		Add<LookAtCameraBehaviour>("Tree").transform.position = new Vector3(10, 0, 0);
		Add<RotateBehaviour>("Windmill").RotationAmount = new Vector3(0, 90, 0);
		Add<MeshRenderer>("River").gameObject.AddComponent<ScrollBehaviour>();
	}

	static void AdScene()
	{
		// The ad scene holds only its script, with a music source that plays once enabled.
		Audio(Add<AdSceneScript>("AdSceneScript").gameObject, "music", true);
	}
}
