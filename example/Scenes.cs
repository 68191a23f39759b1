// The scenes the scripts sit in, as Unity's scene files would hold them: the objects, their names,
// tags, components and the Inspector's values. HUD objects stand at y 1000, apart from the world.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The keys are the names that Engine.Load and the "load" command take; each builder creates
	/// its scene's objects when that scene is loaded.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["Main Menu"] = MainMenuScene;
		Engine.scenes["Level"] = Level;
		Engine.scenes["Game Over"] = GameOver;
	}

	/// <summary>
	/// The parent is set first because the parent setter keeps the local position, so x, y and z
	/// are relative to the parent. Each new object joins Engine.objects, so build order is the
	/// order in which Find searches.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject made = new GameObject(name);
		if (parent != null) made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	static GameObject Button(string name, GameObject parent, float x, float y)
	{
		GameObject button = Make(name, parent, x, y);
		// The collider is a unit box, so screen rays from the camera can hit the button.
		button.AddComponent<Collider>();
		button.AddComponent<SpriteRenderer>();
		return button;
	}

	static GameObject Text(string name, GameObject parent, float x, float y)
	{
		GameObject text = Make(name, parent, x, y);
		text.AddComponent<TextMesh>();
		return text;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GameObject MainCamera()
	{
		// The camera sits at z -10 and looks along +z. Camera.main finds it by the MainCamera tag.
		GameObject camera = Make("Main Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static void MainMenuScene()
	{
		GameObject camera = MainCamera();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = Clip("menu music");
		music.loop = true;
		MainMenu menu = camera.AddComponent<MainMenu>();
		menu.Splash = Make("Splash", null, 0, 0, 1);
		menu.playButton = Button("Play", null, 0, 2);
		menu.moreappsButton = Button("More Apps", null, -3, 0);
		menu.feedbackButton = Button("Feedback", null, 3, 0);
		// With the default orthographic size of 5 the camera sees y from -5 to 5, so the dialog at
		// y -15 is out of view.
		menu.exitDialog = Make("Exit Dialog", null, 0, -15);
		// As children, Yes and No stand at (-2, -15) and (2, -15) in world space.
		menu.exitDialogYesButton = Button("Yes", menu.exitDialog, -2, 0);
		menu.exitDialogNoButton = Button("No", menu.exitDialog, 2, 0);
		menu.clickSound = Clip("click");
	}

	static void GameOver()
	{
		GameCompleted completed = MainCamera().AddComponent<GameCompleted>();
		completed.MainMenuButton = Button("Main Menu", null, -2, 0);
		completed.moreGamesButton = Button("More Games", null, 2, 0);
	}

	static void Level()
	{
		// The HUD camera at y 1000 faces the HUD objects, which also stand at y 1000. Play's
		// ScreenPoint uses this camera while it is active.
		GameObject hudCamera = Make("Hud Camera", null, 0, 1000, -10);
		HudCameraScript hud = hudCamera.AddComponent<HudCameraScript>();
		hud.HudCamera = hudCamera.AddComponent<Camera>();
		hud.hudObj = Make("HUD", null, 0, 1000);
		hud.pauseButton = Button("Pause", hud.hudObj, -7, 4);
		hud.hornButton = Button("Horn", hud.hudObj, -5, 4);
		hud.radioButton = Button("Radio", hud.hudObj, -3, 4);
		hud.cameraButton = Button("Camera", hud.hudObj, -1, 4);
		hud.controls = Make("Controls", hud.hudObj, 0, 0);
		hud.raceButton = Button("Race", hud.controls, 6, -3);
		hud.breakButton = Button("Break", hud.controls, 4, -3);
		hud.gearButton = Button("Gear", hud.controls, -6, -3);
		hud.help = Button("Help", hud.hudObj, 0, 0);
		// Help starts inactive; Play.Find can still reach it through Engine.objects.
		hud.help.SetActive(false);
		hud.lifesNumber = Text("Lifes", hud.hudObj, 1, 4);
		hud.timeText = Text("Time", hud.hudObj, 3, 4);
		hud.passengerTimeText = Text("Passenger Time", hud.hudObj, 5, 4);
		hud.passengerTimeText.AddComponent<Animation>();
		hud.earningText = Text("Earning", hud.hudObj, 7, 4);
		hud.speedText = Text("Speed", hud.hudObj, 0, -4);
		hud.levelStrip = Make("Level Strip", hud.hudObj, 12, 2);
		hud.levelStrip.AddComponent<SpriteRenderer>();
		hud.passengerImage = Make("Passenger Image", hud.hudObj, 5, 3);
		hud.passengerImage.SetActive(false);
		hud.dollarSign = Make("Dollar Sign", hud.hudObj, 7, -6);
		hud.passengerMissed = Make("Passenger Missed", hud.hudObj, -5, -6);
		// The pause menu at y 1020 lies outside the HUD camera's view of y 995 to 1005, and it
		// starts inactive.
		hud.pauseMenu = Make("Pause Menu", null, 0, 1020);
		hud.pauseMenu.SetActive(false);
		hud.OutSideCamera = Make("Outside Camera", null, 0, 3, -10);
		hud.OutSideCamera.AddComponent<Camera>();
		// The follow camera keeps 2 units above the truck's camera target.
		hud.OutSideCamera.AddComponent<SmoothFollowCSharp>().height = 2;
		// All four trucks are built at the same spot, (0, 1, 0); the first is the default vehicle.
		hud.Vehicles = new GameObject[4];
		for (int i = 0; i < 4; i++)
			hud.Vehicles[i] = Truck(i + 1);
		hud.Vehicle = hud.Vehicles[0];
		// The five stops stand along z at 40, 80, 120, 160 and 200.
		hud.passengersArray = new Transform[5];
		for (int i = 0; i < 5; i++)
			hud.passengersArray[i] = Stop(i + 1);
		GameObject obstacle = Make("Obstacle", null, 10, 1);
		// Scripts look obstacles up by this tag, spelled as here.
		obstacle.tag = "Hardle";
		obstacle.AddComponent<Collider>();
		hud.radioClip1 = Clip("radio 1");
		hud.radioClip2 = Clip("radio 2");
		hud.radioClip3 = Clip("radio 3");
		hud.busStartClip = Clip("engine start");
		hud.crashSoundClip = Clip("crash");
		hud.hornClip = Clip("horn");
		hud.timeWarningClip = Clip("time warning");
		hud.cashSoundClip = Clip("cash");
	}

	// Wheels 0 to 3 carry the colliders: 0 and 1 steer, 2 and 3 drive; 4 to 9 are the meshes.
	static GameObject Truck(int number)
	{
		GameObject truck = Make("Truck " + number, null, 0, 1);
		DriveScript drive = truck.AddComponent<DriveScript>();
		truck.AddComponent<Rigidbody>().mass = 8000;
		// The body is a 3 by 2 by 8 box around the truck's position, as the stub's rays see it.
		truck.AddComponent<Collider>().size = new Vector3(3, 2, 8);
		truck.AddComponent<Animation>();
		AudioSource engine = truck.AddComponent<AudioSource>();
		engine.clip = Clip("engine loop");
		engine.loop = true;
		engine.playOnAwake = false;
		drive.wheels = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			// Even wheels go left (x -1.5) and odd wheels right (x 1.5). Wheels 0, 1, 8 and 9 are
			// at the front (z 3), the rest at the back (z -3). Wheel 2, for example, ends up at
			// world (-1.5, 0.5, -3).
			GameObject wheel = Make("Wheel " + i, truck, i % 2 == 0 ? -1.5f : 1.5f, -0.5f, i < 2 || i > 7 ? 3 : -3);
			if (i < 4) wheel.AddComponent<WheelCollider>().radius = 0.5f;
			drive.wheels[i] = wheel.transform;
		}
		// Five gears, one ratio each.
		drive.gearRatio = new int[] { 20, 40, 60, 80, 100 };
		drive.tailLights = Make("Tail Lights", truck, 0, 0, -4);
		drive.tailLights.SetActive(false);
		// Tail and reverse lights share one spot, 4 units behind the truck, and both start hidden.
		drive.reverseLights = Make("Reverse Lights", truck, 0, 0, -4);
		drive.reverseLights.SetActive(false);
		drive.CameraTarget = Make("CameraTarget", truck, 0, 1);
		// Boarding riders walk to this door on the truck's right, toward the front.
		drive.forntDoor = Make("Front Door", truck, 1.6f, 0, 2.5f);
		drive.backDoor = Make("Back Door", truck, 1.6f, 0, -2.5f);
		return truck;
	}

	// A stop: its start marker (child 0), its riders (child 1) and, further on, its hidden end marker.
	static Transform Stop(int number)
	{
		// Stop 1 is at z 40 and stop 5 at z 200.
		GameObject stop = Make("Stop " + number, null, 0, 0, 40 * number);
		stop.AddComponent<Passenger>();
		GameObject start = Make("Start " + number, stop, 0, 0);
		start.tag = "PassengerStart";
		start.AddComponent<Collider>();
		// The riders' group is the second child, so it must be made after the start marker.
		GameObject riders = Make("Riders " + number, stop, 4, 0.5f);
		for (int i = 0; i < 2; i++)
			Make("Passenger", riders, 0, 0, i).AddComponent<PassengerEnterAI>();
		// The end marker is 20 units past the stop and starts inactive, so rays and
		// GameObject.Find miss it until it is activated.
		GameObject end = Make("End " + number, stop, 0, 0, 20);
		end.tag = "PassengerEnd";
		end.AddComponent<Collider>();
		end.SetActive(false);
		return stop.transform;
	}
}
