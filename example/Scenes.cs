/*
 * Builds each scene's objects through Engine and sets their fields as the Inspector would.
 * Register maps each scene name to its builder, and Engine runs that builder when the scene loads.
 * The helpers return the object they made or got, so calls nest into one expression. Race holds
 * what the race and free-ride scenes share, then adds RaceTrack or FreeRide. Engine wakes nothing
 * while a builder runs, so objects hidden during a build get no Awake or OnEnable until something
 * activates them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the scene files would hold them: objects, components and the fields the
/// Inspector would set. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Register(Constants.INIT_SCENE, Init);
		Engine.Register(Constants.MENU_SCENE, Menu);
		// The race scene's name is written out here and again in Menu's level list, so the two
		// must match.
		Engine.Register("race", () => Race(false));
		Engine.Register(Constants.GAME_SCENE, () => Race(true));
		Engine.Register(Constants.GARAGE_SCENE, Garage);
		// The loading scene holds only the loader, which loads whatever scene name the pref holds.
		Engine.Register(Constants.LOAD_SCENE, () => Go("Loader", null, typeof(LevelLoader)));
	}

	static GameObject Go(string name, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent) go.transform.SetParent(parent.transform, false);
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject Label(string name, GameObject parent, string text = "", params Type[] types)
	{
		// Text always comes with a RectTransform, which must be in the type list for Engine to
		// make a UI transform; extra types follow.
		GameObject go = Go(name, parent, new[] { typeof(RectTransform), typeof(Text) }.Concat(types).ToArray());
		go.GetComponent<Text>().text = text;
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		// This is the local position, which for a root object is also its world position.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Material Paint(string name) { return new Material { name = name }; }

	/// <summary>
	/// One array is shared by both paint components, so a change to an element through one is seen
	/// by the other.
	/// </summary>
	static readonly Color[] carColors = { Color.red, Color.blue, Color.white, Color.black };

	/// <summary>
	/// Init, race and garage each call this; AdsManager's Awake keeps the first manager alive
	/// across loads and destroys each later copy.
	/// </summary>
	static void Ads() { Go("AdsManager", null, typeof(AdsManager)); }

	static void Init()
	{
		Ads();
		Go("Splash", null, typeof(RectTransform), typeof(Image), typeof(ScreenFader)).GetComponent<ScreenFader>().nextLevelName = Constants.MENU_SCENE;
	}

	static void Menu()
	{
		Go("Splash1", null, typeof(RectTransform), typeof(Image), typeof(ScreenFader1));
		Go("ExitByEsc", null, typeof(ExitByEscBtn));
		GameObject canvas = Go("MenuCanvas", null, typeof(RectTransform));
		SelectLevelController select = Go("LevelSelect", canvas, typeof(SelectLevelController)).GetComponent<SelectLevelController>();
		select.loadingLbl = Hidden(Label("LoadingLabel", canvas, "loading"));
		select.selectLevelLbl = Label("SelectLevelLabel", canvas, "Select level");
		// levels and buttons are paired by index, so they must stay the same length.
		string[] levels = { "race", Constants.GAME_SCENE, Constants.GARAGE_SCENE };
		string[] buttons = { "LevelRace", "LevelFreeRide", "LevelGarage" };
		for (int i = 0; i < levels.Length; i++) {
			// x = 300 × (i − 1) places the buttons at −300, 0 and 300; only the middle one, free
			// ride, drops to y −200.
			GameObject button = At(Go(buttons[i], canvas, typeof(RectTransform), typeof(Image), typeof(Level)), 300 * (i - 1), i == 1 ? -200 : 0, 0);
			button.tag = "LevelButton";
			button.GetComponent<Level>().levelName = levels[i];
		}
		Go("PlayPulse", canvas, typeof(RectTransform), typeof(Image), typeof(DoScale));
		Go("Hint", canvas, typeof(RectTransform), typeof(Image), typeof(DoFade)).GetComponent<Image>().color = new Color(1, 1, 1, 0);
		Go("Backdrop", canvas, typeof(RectTransform), typeof(Image), typeof(FadeColor));
		DoMoveX banner = At(Go("Banner", canvas, typeof(RectTransform), typeof(Image), typeof(DoMoveX)), -500, 300, 0).GetComponent<DoMoveX>();
		banner.startDelay = 1;
		banner.speed = 0.5f;
	}

	static GameObject Car(string name)
	{
		// Every car gets the player tag, so tag lookups such as Program's enter and exit find only
		// the first active one; the MeshCollider is what those triggers pass along.
		GameObject car = Go(name, null, typeof(MeshCollider), typeof(CarStuffs), typeof(ColorSetting));
		car.tag = Constants.PLAYER_TAG;
		ColorSetting paint = car.GetComponent<ColorSetting>();
		paint.carMaterial = Paint("CarPaint");
		paint.carColors = carColors;
		paint.colorableParts = new[] { Go(name + "Body", car, typeof(Renderer)).transform };
		return car;
	}

	static void Race(bool freeRide)
	{
		Ads();
		// These components share one object because PlayerMoney finds GUIController with
		// GetComponent on its own object, and SendMessage reaches only the components of the
		// object it is sent to.
		GameObject main = Go("MAIN", null, typeof(Text), typeof(GameController2), typeof(GUIController), typeof(Timer), typeof(PlayerMoney), typeof(InputManager3), typeof(CameraSwitcher));
		main.tag = Constants.MAIN_TAG;
		GameController2 game = main.GetComponent<GameController2>();
		game.isFreeRide = freeRide;
		game.startPoint = At(Go("StartPoint", null), 10, 0, 5).transform;
		game.timeToWin = freeRide ? 300 : 60;
		game.rewardForCheckpoint = 100;
		game.rewardForWin = 1000;
		// One car is built per entry of Constants.carName, in that order, and all of them start
		// active.
		game.cars = Constants.carName.Select(Car).ToArray();
		// Only Camera1 starts active; CameraSwitcher starts at index 0, so its first ChangeCam
		// turns Camera2 on and the others off.
		main.GetComponent<CameraSwitcher>().cameras = new[] { Go("Camera1", null), Hidden(Go("Camera2", null)), Hidden(Go("Camera3", null)) };

		GameObject canvas = Go("Canvas", null, typeof(RectTransform));
		GUIController gui = main.GetComponent<GUIController>();
		gui.controlGUICommon = Go("ControlCommon", canvas);
		gui.controlGUI1 = Hidden(Go("ControlGSensor", canvas));
		gui.controlGUI2 = Hidden(Go("ControlArrows", canvas));
		gui.controlGUI3 = Hidden(Go("ControlWheel", canvas));
		gui.selectControl = Go("SelectControl", canvas, typeof(ToggleControls));
		ToggleControls controls = gui.selectControl.GetComponent<ToggleControls>();
		controls.toggleGSensor = Go("ToggleGSensor", gui.selectControl, typeof(Toggle));
		controls.toggleArrows = Go("ToggleArrows", gui.selectControl, typeof(Toggle));
		controls.toggleWheel = Go("ToggleWheel", gui.selectControl, typeof(Toggle));
		gui.pauseGUI = Hidden(Go("PausePanel", canvas));
		gui.gameOverGUI = Hidden(Go("GameOverPanel", canvas));
		// Being under the hidden game-over panel, the restart button is inactive in the hierarchy
		// until that panel shows.
		gui.restartBtn = Go("RestartBtn", gui.gameOverGUI);
		gui.messagesGUI = Go("MessagesGUI", canvas, typeof(RectTransform));
		gui.messages = Hidden(Label("Message", gui.messagesGUI));
		gui.hudGUI = Go("HUD", canvas);
		gui.cpCounter = Label("CpCounter", gui.hudGUI);
		gui.timer = Label("TimerText", gui.hudGUI);
		gui.money = Label("MoneyText", gui.hudGUI);
		gui.toggleConfigGO = Go("ToggleConfig", gui.hudGUI, typeof(Toggle));
		gui.toggleAbsGO = Go("ToggleAbs", gui.hudGUI, typeof(Toggle));
		gui.toggleTcGO = Go("ToggleTc", gui.hudGUI, typeof(Toggle));
		gui.toggleEspGO = Go("ToggleEsp", gui.hudGUI, typeof(Toggle));
		gui.briefing = Hidden(Go("Briefing", canvas));
		Go("Image", gui.briefing, typeof(RectTransform), typeof(Image));
		// Prefab takes these out of the object list before the scene wakes, so they never run or
		// show; Instantiate later makes running copies.
		gui.floatingMessages = Engine.Prefab(Label("FloatingMessage", null, "", typeof(FloatingMessages)));
		GameObject expanding = Engine.Prefab(Label("ExpandingMessage", null, "", typeof(ExpandingMessages)));
		// Set on the prefab, so each copy starts out white.
		expanding.GetComponent<ExpandingMessages>().color = Color.white;
		gui.expandingMessages = expanding;

		if (freeRide)
			FreeRide(canvas);
		else
			RaceTrack(game);
	}

	static void RaceTrack(GameController2 game)
	{
		game.levelsCount = 2;
		GameObject cpHolder = Go("CpController", null, typeof(CpController));
		// CP1 to CP3 sit under the CpController at z = 100, 200 and 300.
		Transform[] route = Enumerable.Range(1, 3).Select(i => At(Go("CP" + i, cpHolder, typeof(BoxCollider), typeof(Checkpoint)), 0, 0, 100 * i).transform).ToArray();
		game.cpController = cpHolder.GetComponent<CpController>();
		// Level2 gets a reversed copy (CP3, CP2, CP1), and Level1 keeps the order as built.
		game.cpController.levels = new[] { RaceLevel("Level1", route), RaceLevel("Level2", route.Reverse().ToArray()) };
	}

	static GameObject RaceLevel(string name, Transform[] route)
	{
		GameObject level = Go(name, null);
		Go("Checkpoints", level, typeof(Checkpoints)).GetComponent<Checkpoints>().checkpoints = route;
		return level;
	}

	static void FreeRide(GameObject canvas)
	{
		Label("Countdown", canvas, "", typeof(Countdown));
		GameObject reward = Hidden(Go("RewardPanel", canvas, typeof(RectTransform), typeof(Reward)));
		Label("RewardText", reward);

		ServiceDoor service = Go("Service", null, typeof(BoxCollider), typeof(ServiceDoor)).GetComponent<ServiceDoor>();
		service.door = Go("ServiceDoorLeaf", service.gameObject);
		// The stop place starts hidden, and its two trigger places stay inactive with it until it
		// is shown.
		service.stopPlace = Hidden(Go("StopPlace", service.gameObject, typeof(StopPlace))).GetComponent<StopPlace>();
		service.stopPlace.boxCollider = new[] { 1, 2 }.Select(i => Go("TriggerPlace" + i, service.stopPlace.gameObject, typeof(BoxCollider), typeof(TriggerPlace)).GetComponent<BoxCollider>()).ToArray();

		GameObject damage = Go("CarDamagePanel", canvas, typeof(ToggleCarDamage));
		damage.GetComponent<ToggleCarDamage>().toggleCarDamage = Go("ToggleCarDamage", damage, typeof(Toggle));

		GameObject route = Go("Route", null, typeof(Checkpoints));
		Direction[] directions = { Direction.Left, Direction.Up, Direction.Right };
		// Gates 1 to 3 sit at x = 50, 100 and 150, facing Left, Up and Right; each is deactivated
		// as soon as it is made, so none wakes at load.
		route.GetComponent<Checkpoints>().checkpoints = Enumerable.Range(1, 3).Select(i => {
			GameObject gate = At(Go("Gate" + i, route, typeof(BoxCollider), typeof(Checkpoint2), typeof(SignDirection)), 50 * i, 0, 0);
			gate.SetActive(false);
			gate.GetComponent<SignDirection>().direction = directions[i - 1];
			Checkpoint2 signs = gate.GetComponent<Checkpoint2>();
			signs.signR1 = Go(gate.name + "SignR1", gate);
			signs.signL1 = Go(gate.name + "SignL1", gate);
			signs.signR2 = Go(gate.name + "SignR2", gate);
			signs.signL2 = Go(gate.name + "SignL2", gate);
			return gate.transform;
		}).ToArray();

		// The two traffic objects are roots, not children of the zone, so deactivating the zone
		// leaves them as they are.
		Go("TrafficZone", null, typeof(BoxCollider), typeof(EnablerDisabler)).GetComponent<EnablerDisabler>().disableGO = new[] { Go("Traffic1", null), Go("Traffic2", null) };

		Dog dog = Go("Dog", null, typeof(Dog)).GetComponent<Dog>();
		dog.point1 = At(Go("DogPoint1", null), 0, 0, 20).transform;
		dog.point2 = At(Go("DogPoint2", null), 6, 0, 20).transform;
		dog.speed = 2;
		Go("Coin", null, typeof(Renderer), typeof(Rotate));
	}

	static void Garage()
	{
		Ads();
		GameObject car = Go("GarageCar", null, typeof(AudioSource), typeof(CarStuffs), typeof(ColorSetting2), typeof(CarLocked));
		CarStuffs stuffs = car.GetComponent<CarStuffs>();
		stuffs.horn = Clip("horn");
		stuffs.policeHorn = new[] { Clip("police1"), Clip("police2"), Clip("police3") };
		stuffs.doorClap = Clip("doorClap");
		stuffs.police = Go("PoliceLights", car, typeof(Blinker));
		// Both lights start hidden; Blinker moves from index 0 to 1 on its first switch, so after
		// OnOff PoliceBlue lights first, then they alternate every 0.5 s.
		stuffs.police.GetComponent<Blinker>().lights = new[] { Hidden(Go("PoliceRed", stuffs.police)), Hidden(Go("PoliceBlue", stuffs.police)) };

		ColorSetting2 paint = car.GetComponent<ColorSetting2>();
		paint.simpleCarMat = Paint("SimplePaint");
		paint.taxiCarMat = Paint("TaxiPaint");
		paint.policeCarMat = Paint("PolicePaint");
		paint.body = Go("GarageCarBody", car, typeof(Renderer)).GetComponent<Renderer>();
		paint.carColors = carColors;
		paint.btnOpacity = 0.8f;
		GameObject canvas = Go("GarageCanvas", null, typeof(RectTransform));
		paint.colorBtns = Enumerable.Range(1, 6).Select(i => Go("ColorBtn" + i, canvas, typeof(RectTransform), typeof(Image)).transform).ToArray();

		GameObject parts = Go("GarageParts", car);
		Go("Rims", parts, typeof(CarPartCategory)).GetComponent<CarPartCategory>().carPartCategoryName = CarPartCategories.rims;
		Go("Bumpers", parts, typeof(CarPartCategory)).GetComponent<CarPartCategory>().carPartCategoryName = CarPartCategories.bumpers;
		// Find looks only at direct children, which Rims and Bumpers are.
		for (int i = 1; i <= 3; i++) Go("Rim" + i, parts.transform.Find("Rims").gameObject, typeof(CommonPart));
		for (int i = 1; i <= 2; i++) Go("Bumper" + i, parts.transform.Find("Bumpers").gameObject, typeof(CommonPart));

		Go("Shop", null, typeof(Purchaser));
		// This wallet has no GUIController beside it, so PlayerMoney keeps the sum in the pref
		// without showing it.
		Go("Wallet", null, typeof(PlayerMoney));
	}
}
