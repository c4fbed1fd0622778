// The example's scenes (no scene files or art are part of the project): for each level, the
// objects that its scripts look up, with their names, tags, components, positions and wired
// public fields.
using UnityEngine;

public static class Scenes
{
	// Builds the level's objects; false for a level that this example has no scene for.
	public static bool Build(string level)
	{
		switch (level)
		{
			case "EnvironmentSelection":
				EnvironmentSelection();
				return true;
			case "WagonSelection":
				Slides<WagonSelection>(5, "SelectBtn");
				return true;
			case "EngineSelection":
				Slides<EngineSelection>(2, "SelectEngineBtn");
				Button("free", -2, -6, "freeMode");
				Button("challenge", 2, -6, "challengeMode");
				return true;
			// temp is the first environment's track: free on environment 1 and the station's
			// desert both lead there.
			case "temp":
			case "Track1FreeMode":
			case "Track2FreeMode":
			case "Track3FreeMode":
			case "Track1TimeChallenge":
			case "Track2TimeChallenge":
			case "Track3TimeChallenge":
				Track();
				return true;
			case "trainStaion":
				Station();
				return true;
		}
		return false;
	}

	/// <summary>
	/// Coordinates are local to parent. The parent is set first so they are taken relative to it.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
	{
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		if (parent)
			obj.transform.parent = parent.transform;
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	static GameObject Button(string name, float x, float y, string tag = "Untagged")
	{
		GameObject obj = Make(name, x, y, 0, tag);
		obj.AddComponent<SpriteRenderer>();
		obj.AddComponent<BoxCollider2D>();
		return obj;
	}

	static GameObject MainCamera()
	{
		GameObject cam = Make("Main Camera");
		cam.AddComponent<Camera>();
		return cam;
	}

	static GameObject Light(string name, string tag, bool on)
	{
		GameObject light = Make(name, tag: tag);
		light.AddComponent<SpriteRenderer>().enabled = on;
		return light;
	}

	static void EnvironmentSelection()
	{
		EnvironmentSelectionScreen screen = MainCamera().AddComponent<EnvironmentSelectionScreen>();
		// Each column keeps its chosen item at a shown height and the rest below it: environments
		// at x -5, engines at 0, wagons at 5. The tests compare the shown heights exactly.
		Make("desert", -5, -0.84f);
		Make("city", -5, -8.7f);
		Make("jungle", -5, -8.7f);
		Make("engine1", 0, -1.509139f);
		Make("engine2", 0, -10);
		Make("wagon1", 5, -1.006681f);
		for (int i = 2; i <= 5; i++)
			Make("wagon" + i, 5, -9);
		Button("up", -5, 3, "up");
		Button("down", -5, -4, "down");
		Button("up1", 0, 3, "up1");
		Button("up2", 5, 3, "up2");
		// down1 and down2 start hidden and unclickable, since engine 1 and wagon 1 come first. The
		// screen shows them once the choice has moved past that.
		foreach (GameObject down in new[] { Button("down1", 0, -4, "down1"), Button("down2", 5, -4, "down2") })
		{
			down.GetComponent<SpriteRenderer>().enabled = false;
			down.GetComponent<BoxCollider2D>().enabled = false;
		}
		screen.free = Button("free", 3, -6);
		screen.free.AddComponent<DialogButton>();
		screen.back = Button("back", -3, -6);
		screen.back.AddComponent<DialogButton>();
		Make("buttonsound").AddComponent<AudioSource>();
		// Hidden until free is clicked.
		Make("Loading").AddComponent<SpriteRenderer>().enabled = false;
	}

	// W1 shown at x 0, the others waiting at -10; Next, Back and Select below them.
	static void Slides<T>(int count, string selectTag) where T : Component, new()
	{
		MainCamera().AddComponent<T>();
		for (int i = 1; i <= count; i++)
			Make("W" + i, i == 1 ? 0 : -10);
		Button("next", 4, -4, "nextBtn");
		Button("back", -4, -4, "backBtn");
		Button("select", 0, -4, selectTag);
	}

	// Along x: the level crossing, path1 (its station, then ResetPoint), the fuel zone, then path2;
	// path3 waits behind. Each path is 140 long with its station 50 in.
	static void Track()
	{
		phatakScript game = Make("Train_Modified").AddComponent<phatakScript>();
		game.crash = Make("CrashScreen");
		game.fuel = Make("FuelScreen");
		game.fuelstationcoming = Make("FuelStationComing");
		game.fuelending = Make("FuelEnding");
		game.pauseMenu = Make("PauseMenu");
		game.cross = Make("CrossAhead");
		game.signal = Make("Signal");
		game.help = Make("Help");
		game.graylight1 = Make("GrayLight1");
		game.graylight2 = Make("GrayLight2");
		game.km = Make("Km");
		game.rate = Make("RatePrompt");
		game.stationComing = Make("StationComing");
		game.speed = Make("Speed");
		game.speed.AddComponent<TextMesh>();
		game.redLight = Light("RedLight", "Untagged", true);
		game.greenLight = Light("GreenLight", "green", false);
		game.slider = Make("SpeedControl", tag: "SpeedControl");
		// 0.5 is the lever's rest: near it the limit is 0, and running out of fuel puts it back
		// here.
		game.slider.AddComponent<UISlider>().value = 0.5f;

		GameObject engine = Make("Engine", tag: "Engine");
		TrainSpeedControl drive = engine.AddComponent<TrainSpeedControl>();
		drive.Engine1 = Make("Engine1", parent: engine);
		drive.Engine2 = Make("Engine2", parent: engine);
		// Each WagonN must be a public field of TrainSpeedControl, or GetField returns null and
		// SetValue throws. All start inactive, and the Wagon pref picks one.
		for (int i = 1; i <= 5; i++)
		{
			GameObject wagon = Make("Wagon" + i, parent: engine);
			wagon.SetActive(false);
			typeof(TrainSpeedControl).GetField("Wagon" + i).SetValue(drive, wagon);
		}
		Make("Box009", parent: engine);
		foreach (string sound in new[] { "trainrunning", "fuelsound", "fuelending" })
			Make(sound).AddComponent<AudioSource>();
		Make("FuelMeter", -3, 4);
		Make("FuelNeedle", -3, 4);

		Make("cross", 20);
		// 358 about x is the gates' closed angle, held while the red light is on.
		Make("Gate1", 25, 1, tag: "phatak").transform.eulerAngles = new Vector3(358, 0, 0);
		Make("Gate2", 25, -1, tag: "phatak").transform.eulerAngles = new Vector3(358, 0, 0);
		Make("crossend", 30);
		// Passing ResetPoint (x 120) moves path1 to 280, one length past path2, and moves the fuel
		// station from 90 to 370.
		GameObject path1 = Path("path1", 0), path2 = Path("path2", 140), path3 = Path("path3", -140);
		Make("ResetPoint", 120, parent: path1);
		Make("ResetPoint1", 120, parent: path2);
		Make("Reverse", 2, parent: path1);
		Make("Reverseend", 4, parent: path1);
		Make("Reverse1", 2, parent: path3);
		Make("Reverse1end", 4, parent: path3);
		// The children are relative to it: coming at 70, end at 85, start at 95.
		GameObject fuel = Make("FuelStation", 90, tag: "fuelstation");
		Make("FuelComing", -20, tag: "fuelstationcoming", parent: fuel);
		Make("FuelEnd", -5, tag: "endpoint", parent: fuel);
		Make("FuelStart", 5, tag: "startpoint", parent: fuel);

		// break1 plays on a crash. There is no clip data, so its length is set here.
		Make("phataksingh", 25, 2, tag: "phataksingh").AddComponent<Animation>()["break1"].length = 1;
		Make("polySurface492", 25, tag: "polySurface492");
		GameObject cam = MainCamera();
		ColorCorrectionEffect colors = cam.AddComponent<ColorCorrectionEffect>();
		// The second argument marks the shader usable; an effect given one made with false turns
		// itself off.
		colors.shader = new Shader("Hidden/Color Correction Effect", true);
		// This name is what a render prints as _RampTex.
		colors.textureRamp = Ramp();
		cam.AddComponent<EdgeDetectEffect>().shader = new Shader("Hidden/Edge Detect X", true);
		GrayscaleEffect gray = cam.AddComponent<GrayscaleEffect>();
		gray.shader = new Shader("Hidden/Grayscale Effect", true);
		gray.textureRamp = Ramp();
		GameObject smoke = Make("Smoke");
		smoke.AddComponent<ParticleSystem>();
		smoke.AddComponent<REmitter>();
		GameObject glass = Make("Glass");
		Shader transparent = new Shader("Transparent/Diffuse", true);
		glass.AddComponent<Renderer>().sharedMaterials = new[] { new Material(transparent), new Material(transparent) };
		glass.AddComponent<SetRenderQueue>().queues = new[] { 3001, 3002 };
		SmoothFollowTarget follower = Make("Follower").AddComponent<SmoothFollowTarget>();
		follower.target = engine.transform;
		// The follower's y is the target's y times height: 4 gives 2.
		follower.height = 0.5f;
	}

	static Texture Ramp()
	{
		Texture ramp = new Texture();
		ramp.name = "ramp";
		return ramp;
	}

	// A stretch of track whose station is marked 50 in, with its start and end points 6 either side.
	static GameObject Path(string name, float x)
	{
		GameObject path = Make(name, x);
		Make(name + "Station", 50, tag: "stationIsComing", parent: path);
		Make(name + "StationStart", 44, tag: "stationStartPointTAG", parent: path);
		Make(name + "StationEnd", 56, tag: "stationEndPointTAG", parent: path);
		return path;
	}

	// The train's doors are at x, the passengers walk along z between trainDoor1 (z 0) and
	// stationDoor (z 8).
	static void Station()
	{
		Make("Train_Modified");
		Make("CrashCamera", 5, 2, -10).AddComponent<Camera>();
		Make("Box011", 0, 0, 4);
		Make("Box016", 3);
		Make("Box009", -2);
		Make("trainDoor1");
		Make("stationDoor", 0, 0, 8);
		Make("Manfor3Sample", 1, 0, 6).transform.eulerAngles = new Vector3(0, 90, 0);
		Passenger(Make("train to station", 2, 0, 6), 0);
		Passenger(Make("public to train", -2, 0, 6), 180);
		// Only the terrain named by phatakScript.TerrainName stays active.
		foreach (string terrain in new[] { "city", "forest", "desert" })
			Make(terrain).AddComponent<EnableTerrain>();
	}

	static void Passenger(GameObject group, float turn)
	{
		GameObject passenger = Make(group.name + " passenger", parent: group);
		passenger.transform.eulerAngles = new Vector3(0, turn, 0);
		passenger.AddComponent<Animation>().Play("walk");
		passenger.AddComponent<CrowdAnimations>();
	}
}
