// One test for each thing the game does, run as the start runs it: its scenes, its commands, its frames.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each fact starts its own run with Play.Start and drives it with text commands. The assembly
/// attribute above turns off parallel runs, because Input, PlayerPrefs and Engine.log are static
/// and every test shares them.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Passes each command line to Play.Run in order, so every command sees the state the earlier
	/// ones left.
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Play.Run(line);
	}

	/// <summary>
	/// Splash is set to 1 before the menu loads, which skips the splash and the first-run seeding.
	/// The log is cleared afterwards so the assertions count only what the test itself causes.
	/// </summary>
	static void Menu()
	{
		Play.Start();
		Run("pref Splash 1", "load Main Menu");
		Engine.log.Clear();
	}

	/// <summary>
	/// The prefs and the platform go in before "load Level" so the level starts with them. The
	/// platform defaults to Android, and the hud script comes back so tests can read its fields.
	/// </summary>
	internal static HudCameraScript Level(int vehicle, int level, string platform = "Android")
	{
		Play.Start();
		Run("pref Splash 1", "pref Vehicle " + vehicle, "pref Level " + level, "platform " + platform, "load Level");
		return Get<HudCameraScript>("Hud Camera");
	}

	/// <summary>
	/// Parks at Start 2, waits a tenth of a second for the parking to take, then sends pickDone to
	/// Truck 1 to finish the boarding at once. It returns the hud's drive script for the drop-off
	/// steps.
	/// </summary>
	static DriveScript PickUp(HudCameraScript hud)
	{
		Run("park Start 2", "wait 0.1", "send Truck 1 pickDone");
		return hud.driveScript;
	}

	static T Get<T>(string name) where T : Component { return Play.Find(name).GetComponent<T>(); }
	static bool Active(string name) { return Play.Find(name).activeInHierarchy; }
	static string Sprite(string name) { return Get<SpriteRenderer>(name).sprite.name; }
	/// <summary>
	/// Counts exact matches in the engine log, so a test can check that a sound or an animation
	/// fired once and not twice.
	/// </summary>
	static int Said(string what) { return Engine.log.Count(line => line == what); }

	[Fact]
	public void SplashSeedsTheFirstRunPrefsAndEndsAfterItsTime()
	{
		Play.Start();
		// With no Splash pref, loading the menu seeds LevelComplition to 4 and firstLevelComplete
		// to 1 at once, and the camera audio stays off while the splash shows.
		Run("load Main Menu");
		Assert.False(Get<AudioSource>("Main Camera").enabled);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelComplition"));
		Assert.Equal(1, PlayerPrefs.GetInt("firstLevelComplete"));
		// The splash lasts ten seconds: at 9.9 it still shows, and the next 0.1 hides it, turns
		// the audio on and writes Splash as 1.
		Run("wait 9.9");
		Assert.True(Active("Splash"));
		Run("wait 0.1");
		Assert.False(Active("Splash"));
		Assert.True(Get<AudioSource>("Main Camera").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Splash"));
	}

	[Fact]
	public void SplashPrefOneSkipsTheSplashAndTheSeeding()
	{
		// With Splash already 1 nothing seeds LevelComplition, so GetInt falls back to 0.
		Menu();
		Assert.False(Active("Splash"));
		Assert.True(Get<AudioSource>("Main Camera").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelComplition"));
	}

	[Fact]
	public void PlayShowsAnAdOnAndroidAndLoadsVehicleSelection()
	{
		Menu();
		Run("click Play");
		// The order is checked: the ad comes first, then the click sound, then the level load.
		Assert.Equal(new[] { "AdMediator.showInterstitial", "Main Camera plays click once", "LoadLevel Vehicle Selection" }, Engine.log.Take(3));
		Assert.Equal("Vehicle Selection", Engine.scene);
	}

	[Fact]
	public void MoreAppsOpensTheDeveloperPage()
	{
		Menu();
		Run("click More Apps");
		Assert.Equal(1, Said("Main Camera plays click once"));
		// Only the start of the URL is checked; the id after it is left open.
		Assert.StartsWith("OpenURL https://play.google.com/store/apps/developer?id=", Engine.log.Last());
	}

	[Fact]
	public void FeedbackHandsTheMailToThePlugin()
	{
		Menu();
		Run("click Feedback");
		Assert.Equal(1, Said("Main Camera plays click once"));
		// The mail request is checked at both ends only, so its middle can change.
		Assert.StartsWith("com.oas.emailcompose.EmailActivity.instance().sendEmail(", Engine.log.Last());
		Assert.EndsWith(", 1, 1.0 ,admin@support.example)", Engine.log.Last());
	}

	[Fact]
	public void ExitDialogSlidesInAndOutAndYesQuits()
	{
		Menu();
		// Escape slides the dialog to y = -10 within a second, and No slides it back to -15.
		Run("key Escape", "wait 1");
		Assert.Equal(-10, Play.Find("Exit Dialog").transform.position.y);
		Run("click No", "wait 1");
		Assert.Equal(-15, Play.Find("Exit Dialog").transform.position.y);
		Run("click Yes");
		// After Yes, Splash reads 0, the value that makes the first test show the splash.
		Assert.Equal("Quit", Engine.log.Last());
		Assert.Equal(0, PlayerPrefs.GetInt("Splash"));
	}

	[Fact]
	public void GameOverButtonsOpenTheirPageAndGoBackToTheMenu()
	{
		Play.Start();
		Run("load Game Over", "click More Games");
		Assert.StartsWith("OpenURL https://play.google.com/store/apps/developer?id=", Engine.log.Last());
		// The wait lets the pending level switch take effect before the scene is checked.
		Run("click Main Menu", "wait 0.1");
		Assert.Equal("Main Menu", Engine.scene);
	}

	[Fact]
	public void VehiclePrefChoosesTheOnlyActiveTruckAndItsTuning()
	{
		// Vehicle 3 leaves only the third of the four trucks active, and that truck's drive script
		// carries its own power and top speed.
		HudCameraScript hud = Level(3, 2);
		Assert.Equal(new[] { false, false, true, false }, hud.Vehicles.Select(truck => truck.activeSelf));
		Assert.Equal("Truck 3", hud.driveScript.gameObject.name);
		Assert.Equal(40, hud.driveScript.enginePower);
		Assert.Equal(360, hud.driveScript.topSpeed);
	}

	[Fact]
	public void LevelStartSetsTheLevelShowsItsStripAndStartsTheEngine()
	{
		HudCameraScript hud = Level(1, 1);
		Assert.Equal(5, hud.lifes);
		Assert.Equal(0, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(" $ 0", Get<TextMesh>("Earning").text);
		Assert.Equal("2D/LevelSelection/Levels Text/l1", Sprite("Level Strip"));
		// The first log line is skipped. The rest must be the engine start once and then the loop,
		// in that order.
		Assert.Equal(new[] { "Truck 1 plays engine start once", "Truck 1 plays engine loop" }, Engine.log.Skip(1));
		Assert.Equal(1, hud.driveScript.engineStart);
		// The level strip stands at x = 0 after two seconds and has slid to -8 one second later.
		Run("wait 2");
		Assert.Equal(0, Play.Find("Level Strip").transform.position.x);
		Run("wait 1");
		Assert.Equal(-8, Play.Find("Level Strip").transform.position.x);
		Assert.False(Active("Race"));
		// Help shows first and Race is hidden; clicking Help swaps them.
		Run("click Help");
		Assert.False(Active("Help"));
		Assert.True(Active("Race"));
	}

	[Fact]
	public void RaceAndBreakDriveTheWheelsAndTheSpeedText()
	{
		HudCameraScript hud = Level(1, 2);
		// With rpm 500, half a second shows 39 KPH, and the driven wheel gets the truck's power of
		// 30 as motor torque.
		Run("touch Race", "rpm 500", "wait 0.5");
		Assert.Equal("2D/GamePlay/Race1", Sprite("Race"));
		Assert.True(hud.driveScript.raceOn);
		Assert.Equal(30, Get<WheelCollider>("Wheel 3").motorTorque);
		Assert.Equal(" 39 KPH", Get<TextMesh>("Speed").text);
		Assert.NotEqual(Quaternion.identity, Play.Find("Wheel 7").transform.localRotation);
		// Switching from Race to Break turns the torque to -30 and lights the reverse lights.
		Run("release Race", "touch Break", "wait 0.1");
		Assert.Equal("2D/GamePlay/Break1", Sprite("Break"));
		Assert.Equal(-30, Get<WheelCollider>("Wheel 2").motorTorque);
		Assert.True(Active("Reverse Lights"));
		// Letting go restores both idle sprites and sets the accelerator to 0.
		Run("release Break");
		Assert.Equal("2D/GamePlay/Race", Sprite("Race"));
		Assert.Equal("2D/GamePlay/Break", Sprite("Break"));
		Assert.Equal(0, hud.driveScript.accelerator);
	}

	[Fact]
	public void PickUpParksTheTruckAndTheRidersBoard()
	{
		HudCameraScript hud = Level(1, 2);
		// Parking at Start 2 makes the truck kinematic and a trigger, turns its camera target to
		// 110 degrees and holds it with brake 2000. It also swaps the Stop 1 and Start 2 markers
		// for End 2.
		Run("park Start 2", "wait 0.1");
		DriveScript drive = hud.driveScript;
		Assert.True(drive.isBusParked && drive.rigidbody.isKinematic && drive.collider.isTrigger);
		Assert.Equal(Quaternion.Euler(0, 110, 0), drive.CameraTarget.transform.localRotation);
		Assert.Equal(2000, drive.brake);
		Assert.False(Active("Stop 1") || Active("Start 2"));
		Assert.True(Active("End 2"));
		Assert.Equal(1, Said("Truck 1 animation Passenger Pick"));
		Assert.True(Get<PassengerEnterAI>("Passenger").isBusArrive);
		// After three seconds both riders at the stop are inactive.
		Run("wait 3");
		Transform riders = Play.Find("Riders 2").transform;
		Assert.False(riders.GetChild(0).gameObject.activeSelf || riders.GetChild(1).gameObject.activeSelf);
		// pickDone unparks the truck, and after one second the passenger clock reads 79 to the
		// nearest whole number.
		Run("send Truck 1 pickDone", "wait 1");
		Assert.False(drive.isBusParked);
		Assert.Equal(79, hud.passengerTime, 0);
	}

	[Fact]
	public void DropOffPaysAndTheRiderWalksOffTheTruck()
	{
		HudCameraScript hud = Level(1, 2);
		PickUp(hud);
		// Parking at End 2 with a rider aboard plays the drop animation, marks Stop 2 reached and
		// brings Stop 1 back.
		Run("park End 2", "wait 0.1");
		Assert.Equal(1, Said("Truck 1 animation Passenger Drop"));
		Assert.True(Get<Passenger>("Stop 2").isReached);
		Assert.True(Active("Stop 1") && !Active("Stop 2"));
		Run("wait 3");
		// The spawned rider is a clone with the exit behaviour in place of the enter one.
		GameObject rider = Play.Find("Passenger(Clone)");
		Assert.NotNull(rider.GetComponent<PassengerExitAI>());
		Assert.Null(rider.GetComponent<PassengerEnterAI>());
		// dropDone pays once: the cash sound plays, Earning becomes 100 and Passenger becomes 1.
		// The dollar sign rises to y = 1000, and the rider ends up more than one unit behind the
		// back door in z.
		Run("send Truck 1 dropDone", "wait 1");
		Assert.Equal(1, Said("Outside Camera plays cash once"));
		Assert.Equal(100, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(1, PlayerPrefs.GetInt("Passenger"));
		Assert.Equal(" $ 100", Get<TextMesh>("Earning").text);
		Assert.Equal(1000, Play.Find("Dollar Sign").transform.position.y);
		Assert.True(rider.transform.position.z < hud.driveScript.backDoor.transform.position.z - 1);
		// Four more seconds remove the rider from Engine.objects and settle the dollar sign at (7,
		// 994, 0).
		Run("wait 4");
		Assert.DoesNotContain(rider, Engine.objects);
		Assert.Equal(new Vector3(7, 994, 0), Play.Find("Dollar Sign").transform.position);
	}

	[Fact]
	public void PassengerClockWarnsOnceThenLosesThePassenger()
	{
		HudCameraScript hud = Level(1, 2);
		PickUp(hud);
		// The clock starts just over ten and runs below it during the wait. The red colour, the
		// animation and the sound each appear exactly once.
		hud.passengerTime = 10.05f;
		Run("wait 0.5");
		Assert.Equal(Color.red, Get<TextMesh>("Passenger Time").color);
		Assert.Equal(1, Said("Passenger Time animation TimeWarningAnimation"));
		Assert.Equal(1, Said("Outside Camera plays time warning once"));
		// Another 10.5 seconds run the clock out: it goes back to 80, the stop counts as reached,
		// Stop 1 returns and the missed banner shows at y = 1000. Five seconds later the banner
		// rests at (-5, 994, 0).
		Run("wait 10.5");
		Assert.Equal(80, hud.passengerTime);
		Assert.False(hud.startposition);
		Assert.True(Get<Passenger>("Stop 2").isReached);
		Assert.True(Active("Stop 1"));
		Assert.Equal(1000, Play.Find("Passenger Missed").transform.position.y);
		Run("wait 5");
		Assert.Equal(new Vector3(-5, 994, 0), Play.Find("Passenger Missed").transform.position);
	}

	[Fact]
	public void DriveScriptPassengerLostStopsTheClockAtSixty()
	{
		HudCameraScript hud = Level(1, 2);
		PickUp(hud);
		// Unlike the timeout, which puts the clock back to 80, passengerLost from the truck leaves
		// it at 60.
		Run("send Truck 1 passengerLost", "wait 1");
		Assert.Equal(60, hud.passengerTime);
		Assert.True(Get<Passenger>("Stop 2").isReached);
		Assert.True(Active("Stop 1") && !Active("Stop 2"));
	}

	[Fact]
	public void LevelCompletesWhenTheDropsReachTheTarget()
	{
		Play.Start();
		// Level 0 ends as LevelComplete within a tenth of a second, with no drop-offs made.
		Run("pref Vehicle 1", "pref Level 0", "load Level", "wait 0.1");
		Assert.Equal("LevelComplete", PlayerPrefs.values["GameOver"]);
		Assert.Equal("Game Over", Engine.scene);
	}

	[Theory]
	[InlineData(false, "GameOver")]
	[InlineData(true, "LevelComplete")]
	public void LevelTimeRunningOutWinsOnlyWithADropOff(bool dropOff, string result)
	{
		HudCameraScript hud = Level(1, 2);
		// dropDone is called directly on the drive script. With one drop-off the level timing out
		// counts as LevelComplete; without one it counts as GameOver.
		if (dropOff) PickUp(hud).dropDone();
		hud.levelTime = 0.01f;
		Run("wait 0.1");
		Assert.Equal(result, PlayerPrefs.values["GameOver"]);
		Assert.Equal("Game Over", Engine.scene);
	}

	[Fact]
	public void HittingAnObstacleCrashesAndHittingAPassengerEndsTheGame()
	{
		Level(1, 2);
		// An obstacle vibrates the phone and then plays the crash sound as the last two log lines.
		// Hitting a passenger ends the game.
		Run("hit Obstacle");
		Assert.Equal(new[] { "Handheld.Vibrate", "Truck 1 plays crash once" }, Engine.log.TakeLast(2));
		Run("hit Passenger", "wait 0.1");
		Assert.Equal("GameOver", PlayerPrefs.values["GameOver"]);
		Assert.Equal("Game Over", Engine.scene);
	}

	[Fact]
	public void HornRadioAndCameraButtons()
	{
		Level(1, 2);
		Run("click Horn");
		Assert.Equal(1, Said("Truck 1 plays horn once"));
		Run("click Radio");
		Assert.Equal("2D/GamePlay/RadioON", Sprite("Radio"));
		// The radio plays one of three tracks, so the track number is matched as 1, 2 or 3.
		Assert.Matches("^Outside Camera plays radio [123]$", Engine.log.Last());
		Run("click Radio");
		Assert.Equal("2D/GamePlay/RadioOff", Sprite("Radio"));
		Assert.StartsWith("Outside Camera stops radio", Engine.log.Last());
		// The camera button raises the follow height to 10, and after three seconds the camera
		// stands near y = 12. A second click sets the height back to 2.
		Run("click Camera", "wait 3");
		Assert.Equal(10, Get<SmoothFollowCSharp>("Outside Camera").height);
		Assert.Equal(12, Play.Find("Outside Camera").transform.position.y, 1);
		Run("click Camera");
		Assert.Equal(2, Get<SmoothFollowCSharp>("Outside Camera").height);
	}

	[Fact]
	public void PauseStopsTheClocksUntilResumeAndIPhoneShowsAds()
	{
		HudCameraScript hud = Level(1, 2);
		// The platform switches after the level has loaded, and ad calls are counted across the
		// whole test.
		Run("platform IPhonePlayer", "click Pause");
		// levelTime is read after the pause, so the wait can show it frozen. resumeFunction
		// restarts it, and the HUD and tail lights swap back.
		float levelTime = hud.levelTime;
		Run("wait 1");
		Assert.Equal(levelTime, hud.levelTime);
		Assert.True(Active("Pause Menu") && !Active("HUD") && Active("Tail Lights"));
		Run("send Hud Camera resumeFunction", "wait 0.1");
		Assert.True(hud.levelTime < levelTime);
		Assert.True(!Active("Pause Menu") && Active("HUD") && !Active("Tail Lights"));
		// After resuming, Escape and a lost focus leave the game paused again.
		Run("key Escape", "send Hud Camera OnApplicationFocus false");
		Assert.True(hud.isPause);
		Assert.Equal(2, Said("AdMediator.showInterstitial"));
	}

	[Fact]
	public void EnginePitchRisesWhileRacingAndFallsBack()
	{
		HudCameraScript hud = Level(1, 2);
		// Two seconds of Race raise the engine pitch to about 2.01, and two seconds after release
		// it is back near 1.
		Run("touch Race", "wait 2");
		Assert.Equal(2.01, hud.Vehicle.audio.pitch, 2);
		Run("release Race", "wait 2");
		Assert.Equal(1, hud.Vehicle.audio.pitch, 1);
	}
}
