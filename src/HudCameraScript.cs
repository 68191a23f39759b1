/*
 * Runs the HUD and level rules for a passenger-pickup driving level. Awake turns on the one
 * vehicle chosen in PlayerPrefs "Vehicle". Start loads the level's time and passenger target, adds
 * three AudioSources and starts the engine sound. Each frame, Update calls gameCalculation to run
 * the level and passenger countdowns and check end conditions, then casts touch and mouse rays
 * through HudCamera to route presses to the pedal, gear, horn, radio, pause and camera buttons.
 * Other scripts call passengerPickFunction, passengerDroped and BusStopFunction, and share
 * isPause, startposition and passengerTime with this code.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour {
	#region PUBLIC VARIABLES
	public Camera HudCamera;
	//Controls Button
	public GameObject pauseButton;
	public GameObject hornButton;
	public GameObject radioButton;
	public GameObject cameraButton;
	public GameObject raceButton;
	public GameObject breakButton;
	public GameObject gearButton;
	//HudElements
	public GameObject lifesNumber;
	public GameObject timeText;
	public GameObject passengerTimeText;
	public GameObject levelStrip;
	public GameObject controls;
	public GameObject help;
	public GameObject passengerImage;
	public GameObject earningText;
	public GameObject speedText;
	public GameObject dollarSign;
	public GameObject passengerMissed;
	public GameObject pauseMenu;
	public GameObject hudObj;
	//Game Variables
	public GameObject Vehicle;
	public GameObject[] Vehicles;
	public GameObject OutSideCamera ;
	public Transform[] passengersArray;

	[HideInInspector]
	public bool isPause;
	[HideInInspector]
	public bool insideCamera = true;
	[HideInInspector]
	public bool gameOver;
	[HideInInspector]
	public bool startposition;
	[HideInInspector]
	public bool endPosition;
	[HideInInspector]
	public float levelTime;
	[HideInInspector]
	public float passengerTime;
	[HideInInspector]
	public int lifes;
	[HideInInspector]
	public float direction;

	//GameLogic
	int totalPassengers;

	//Game Sounds
	public AudioClip radioClip1;
	public AudioClip radioClip2;
	public AudioClip radioClip3;
	public AudioClip busStartClip;
	public AudioClip crashSoundClip;
	public AudioClip hornClip;
	public AudioClip timeWarningClip;
	public AudioClip cashSoundClip;
	private AudioSource mAudioSource ;
	private AudioSource mAudioSource1 ;
	private AudioSource mAudioSource2 ;

	int numberOfPassengers;

	#endregion
	#region PRIVATE VARIABLES
	//Controls
	public DriveScript driveScript;
	public SmoothFollowCSharp smoothFollowScript;
	private RaycastHit hit ;
	private Ray myRay ;
	private Ray ray;
	public Touch touch;
	
	private bool isRadioOn;
	private bool isTimeWarning;
	private bool consumeLifeFlag;
	#endregion

	#region PAUSE BUTTON FUNCTION
	public static int pauseButtonClick = 0;
	/// <summary>
	/// Unity calls this when focus is gained and when it is lost, so on iPhone an interstitial is
	/// requested in both cases whatever focusStatus is.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			AdMediator.showInterstitial();
		}
	}
	#endregion
	#region Awake And Start
	/// <summary>
	/// All four vehicles are switched off first so that at most one is active. A stored value
	/// outside 1–4 leaves all four off and keeps the Vehicle assigned in the inspector. This runs
	/// before Start, which reads DriveScript from Vehicle.
	/// </summary>
	void Awake()
	{
		Vehicles[0].SetActive(false);
		Vehicles[1].SetActive(false);
		Vehicles[2].SetActive(false);
		Vehicles[3].SetActive(false);
		if(PlayerPrefs.GetInt("Vehicle") == 1){
			Vehicles[0].SetActive(true);
			Vehicle = Vehicles[0];
		}
		if(PlayerPrefs.GetInt("Vehicle") == 2){
			Vehicles[1].SetActive(true);
			Vehicle = Vehicles[1];
		}
		if(PlayerPrefs.GetInt("Vehicle") == 3){
			Vehicles[2].SetActive(true);
			Vehicle = Vehicles[2];
		}
		if(PlayerPrefs.GetInt("Vehicle") == 4){
			Vehicles[3].SetActive(true);
			Vehicle = Vehicles[3];
		}
	}
	void Start () {
		// Must run before the earnings text is set below: it resets "Earning" to 0, so the HUD
		// always opens showing " $ 0 ".
		setLevelValues();// WHEN LEVEL STARTS setVariablesValues with respect to level
		consumeLifeFlag = true;
		// On level 1 the help overlay replaces the controls until it is tapped, which BtnFunctions
		// handles.
		if(PlayerPrefs.GetInt("Level") == 1){
			help.SetActive(true);
	    	controls.SetActive(false);
		}
		//------------CONTROLS & HUD----------------
		driveScript = (DriveScript) Vehicle.GetComponent("DriveScript");
		smoothFollowScript = (SmoothFollowCSharp) OutSideCamera .GetComponent("SmoothFollowCSharp");
		earningText.transform.GetComponent<TextMesh> ().text = " $ " + PlayerPrefs.GetInt("Earning") + "";
		// The sprite path is built from the level number; for level 3 it loads "l3" from the
		// Levels Text folder.
		levelStrip.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/LevelSelection/Levels Text/l"+ PlayerPrefs.GetInt("Level"), typeof(Sprite));
		// Two chained tweens: the strip slides in to x = 0 from t = 1 s to t = 2 s, then the
		// second tween, delayed 2 s, slides it out to x = -8 right after.
		iTween.MoveTo( levelStrip, iTween.Hash( "x", 0 ,"easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "delay", 1f));
		iTween.MoveTo( levelStrip, iTween.Hash( "x", -8.0f ,"easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f,"delay", 2f));
		//------------ BACKGROUND RADIO SETTINGS ---------------
		mAudioSource = OutSideCamera.AddComponent<AudioSource>();
		mAudioSource.playOnAwake = false ;
		mAudioSource.volume = 2.0f;
		mAudioSource.loop = true;
		//------------ Associated With VEHIVLE FOR All VEHICLE SOUNDS ----------------
		mAudioSource1 =  Vehicle.AddComponent<AudioSource>();
		mAudioSource1.rolloffMode = AudioRolloffMode.Linear;
		//------------ Associated With OUTSIDE FOR ENVIRONMENT SOUNDS ----------------
		mAudioSource2 =  OutSideCamera.AddComponent<AudioSource>();
		mAudioSource2.rolloffMode = AudioRolloffMode.Linear;
		mAudioSource2.loop = true;

		// Called last, after the AudioSources exist, because it plays clips on the vehicle.
		startFunction();// CAR ENGINE SOUND
	}
	#endregion
	#region UPDATE FUNCTION
	void Update () {

		gameCalculation();

		// Index of the touch that began over a collider this frame. It resets to 0 every frame, so
		// in a frame with no new touch only touch 0's Ended phase reaches touchEndFunctions.
		int touchFlag = 0;

		for ( int i = 0 ;i < Input.touchCount ; i++)  
		{
			touch = Input.GetTouch(i);
			ray = HudCamera.ScreenPointToRay(touch.position);
			
			
			// The ray hits any collider; a button is identified by comparing the hit collider's
			// GameObject with the button fields.
			if (Physics.Raycast(ray, out hit))//touch position 
			{
				if(touch.phase == TouchPhase.Began  ) {
					
					touchFlag = i ;
					touchBegainFunctions(hit);
				}
				
				if(touch.phase == TouchPhase.Ended && i ==  touchFlag) {
					touchEndFunctions(hit);
				}
			}
		}
 
		// Mouse path: release triggers BtnFunctions and press triggers horn or radio, both skipped
		// while paused. Unity by default also simulates the mouse from touches, so on devices the
		// pause, camera and help taps arrive here.
		myRay = HudCamera.ScreenPointToRay(Input.mousePosition);//for mouse simulation on Editor
		if (Physics.Raycast(myRay, out hit)) 
		{
			if(Input.GetMouseButtonUp(0) && !isPause ){//For  Mouse Simulation
				BtnFunctions(hit);
			}
			if(Input.GetMouseButtonDown(0) && !isPause ){//For Mouse Down Simulation
				if(hit.collider.gameObject == hornButton.gameObject) {
					playHoun();
				}
				if(hit.collider.gameObject == radioButton.gameObject) {
					radioFunction();
				}
			}
		}

		// GetKey is true on every frame the key is held, so pauseFunction repeats, which has no
		// further effect once paused.
		if(Input.GetKey(KeyCode.Escape)){
			pauseFunction();
		}

	}
	#endregion

	#region TOUCH AND BUTTON FUNCTION 
	/// <summary>
	/// The race button sets full throttle and raceOn, which gameCalculation uses to raise engine
	/// pitch. Brake sets the accelerator to -1.
	/// </summary>
	void touchBegainFunctions(RaycastHit mhit ) {//ACCELERATOR AND BREAK
		if(mhit.collider.gameObject == raceButton.gameObject) {
		raceButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/Race1", typeof(Sprite));
		driveScript.accelerator = 1.0f;
		driveScript.raceOn =true;
		}
		if(mhit.collider.gameObject == breakButton.gameObject) {
		breakButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/Break1", typeof(Sprite));
		driveScript.accelerator = -1.0f;
		}
	}
	/// <summary>
	/// The gear cycles direction 0 → 1 → -1 → 0, showing Gear1, Gear3 and Gear2 in turn. Any ended
	/// touch over a collider then resets both pedal sprites, zeroes the accelerator and releases
	/// the brake.
	/// </summary>
	void touchEndFunctions(RaycastHit mhit ) {
		if(hit.collider.gameObject == gearButton.gameObject) {//DIRECTION
			if (direction == 0) {
				gearButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/Gear1", typeof(Sprite));
				direction = 1;
			}
			else if (direction == 1) {
				gearButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/Gear3", typeof(Sprite));
				direction = -1;
			}
			else if (direction == -1) {
				gearButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/Gear2", typeof(Sprite));
				direction = 0;
			}
		}
		raceButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/Race", typeof(Sprite));
		breakButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/Break", typeof(Sprite));
		driveScript.accelerator = 0.0f;
		driveScript.raceOn = false;
		driveScript.releaseBreak();
	}
	/// <summary>
	/// Handles tap-release buttons. Pause may show an iPhone interstitial first. Tapping the help
	/// overlay swaps it for the controls.
	/// </summary>
	void BtnFunctions(RaycastHit mhit) 
	{//BUTTON BEHAVIOR CENTRALISATION
		if(mhit.collider.gameObject == pauseButton.gameObject) {
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				AdMediator.showInterstitial();
			}
			pauseFunction();
		}
		if(mhit.collider.gameObject == cameraButton.gameObject) {
			switchCameraFunction();
		}
		if(mhit.collider.gameObject == help.gameObject) {
			help.SetActive(false);
			controls.SetActive(true);
		}
	}
	#endregion
	
	public void gameCalculation() {
		//------------CONTROLS--------------
		if ((int)driveScript.speed > 0) {
			int speed = (int)Mathf.Abs (driveScript.speed/2.3f);
			speedText.transform.GetComponent<TextMesh> ().text = " " + speed + " KPH" ;
		}
		else {
			int speed = (int)Mathf.Abs (driveScript.speed/2.3f);
			speedText.transform.GetComponent<TextMesh> ().text = " " + speed + " KPH";
		}
		
		// Both countdowns stop while paused. The passenger countdown also runs only after
		// startposition is set by other code.
		if (!isPause) {
			levelTime = levelTime - Time.deltaTime;
			timeText.transform.GetComponent<TextMesh>().text = " "+ (int)levelTime + " ";
			if (startposition) {
				passengerTime = passengerTime - Time.deltaTime;
				passengerTimeText.transform.GetComponent<TextMesh>().text = " "+ (int)passengerTime + " Sec";
			}
		}
		//------------GAME LOGIC--------------
		if (numberOfPassengers == totalPassengers) {
			PlayerPrefs.SetString("GameOver", "LevelComplete");
			Debug.Log("abc");
			Application.LoadLevel("Game Over");
		}

		// When level time runs out, delivering at least one passenger still counts as
		// LevelComplete; otherwise the result is GameOver.
		if (levelTime < 0 ) {
			if(numberOfPassengers >= 1){
				PlayerPrefs.SetString("GameOver", "LevelComplete");
			}
			else{
				PlayerPrefs.SetString("GameOver", "GameOver");
			}
			Application.LoadLevel("Game Over");
		}
		// passengerLost resets passengerTime to 80, so this fires once per expiry rather than
		// every frame.
		if (passengerTime <= 0) {
			passengerLost ();
		}
		// The under-10-seconds warning is latched by isTimeWarning. passengerDroped and
		// passengerLost clear it for the next passenger.
		if (passengerTime < 10 && !isTimeWarning) {
			passengerTimeText.transform.GetComponent<TextMesh>().color = Color.red ;
			passengerTimeText.animation.Play("TimeWarningAnimation");
			OutSideCamera.audio.PlayOneShot(timeWarningClip);
			isTimeWarning = true ;
		}
		// Pitch moves by 0.01 per frame, so the ramp depends on frame rate. At 60 fps, going from
		// 1.0 to about 2.0 takes roughly 100 frames, about 1.7 s. Releasing the throttle brings it
		// back toward 1.0.
		if (Vehicle.audio.pitch <= 2.0f && driveScript.raceOn) {
			Vehicle.audio.pitch += 0.01f;
		}
		if (Vehicle.audio.pitch > 1.0f && !driveScript.raceOn)
			 Vehicle.audio.pitch -= 0.01f;
		
	}
	/// <summary>
	/// Hides every other passenger group, reveals this group's PassengerEnd markers and signals the
	/// riders under child index 1. The passenger therefore needs at least two children.
	/// </summary>
	public void passengerPickFunction(Transform passenger) {
		setArrayFalseExcept (passenger);
		setDestinationTrue (passenger);
		pickPassengers (passenger.transform.GetChild(1));

		speedText.transform.GetComponent<TextMesh> ().text = " ";
		passengerImage.SetActive(true);
	}
	/// <summary>
	/// Flags every child of Obj so its PassengerEnterAI reacts to the bus arriving. Each child must
	/// carry that component.
	/// </summary>
	public void pickPassengers(Transform Obj) {
		for (int i = 0; i < Obj.transform.childCount; i++)
		{
			Obj.transform.GetChild(i).transform.GetComponent<PassengerEnterAI>().isBusArrive = true;
		}
	}

 

	/// <summary>
	/// Shows only passenger groups whose Passenger component is not yet reached. Each array entry
	/// must have that component.
	/// </summary>
	public void setArrayOfUnreachedPassengers() {

		Passenger mPassenger ;
		for ( int i = 0 ; i < passengersArray.Length ; i++) {


			mPassenger = (Passenger) passengersArray[i].GetComponent("Passenger");

			if(mPassenger.isReached )
				passengersArray[i].gameObject.SetActive(false);
			else
				passengersArray[i].gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Compares Transform references, so Obj stays active and every other entry is hidden.
	/// </summary>
	public void setArrayFalseExcept(Transform Obj) {
		for ( int i = 0 ; i < passengersArray.Length ; i++) {
			if( passengersArray[i] != Obj) {
				Debug.Log("Current Passenger is = " +passengersArray[i].gameObject.name);
				passengersArray[i].gameObject.SetActive(false);
			}
			
		}
	}
	/// <summary>
	/// Only activates children tagged PassengerEnd; other children keep their current state.
	/// </summary>
	public void setDestinationTrue(Transform Obj) {
		Debug.Log ("Number of Childes = " + Obj.transform.childCount);
		for (int i = 0; i < Obj.transform.childCount; i++)
		{


			if(Obj.transform.GetChild(i).tag == "PassengerEnd") {
				Obj.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Each drop adds 100 to "Earning" and stores the running count. For example, the third drop
	/// leaves Earning 300 and Passenger 3.
	/// </summary>
	public void passengerDroped() {
		OutSideCamera.audio.PlayOneShot (cashSoundClip);
		PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning") + 100);
		numberOfPassengers ++;
		PlayerPrefs.SetInt("Passenger",numberOfPassengers);
		earningText.transform.GetComponent<TextMesh> ().text = " $ " + PlayerPrefs.GetInt("Earning") + "";
		//ANIMATION OF DOLLAR SIGN
		iTween.MoveTo( dollarSign, iTween.Hash( "y", dollarSign.transform.position.y + 6 ,"easeType", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none, "time", 0.8f));
		iTween.MoveTo( dollarSign, iTween.Hash( "x", dollarSign.transform.position.x - 3 ,"easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 0.4f, "delay", 1.0f));
		iTween.ScaleTo( dollarSign, iTween.Hash( "x", 0,"y", 0 ,"easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 0.4f, "delay", 1.0f));
		iTween.MoveTo( dollarSign, iTween.Hash( "y", dollarSign.transform.position.y ,"x", dollarSign.transform.position.x  ,"easeType", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none, "time", 0, "delay", 2.0f));
		iTween.ScaleTo( dollarSign, iTween.Hash( "x", 1,"y", 1 ,"easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 0.4f, "delay", 2.0f));
	
		passengerImage.SetActive(false);
		// Starts the next passenger's 80-second allowance and clears the red warning colour.
		passengerTime = 80;
		passengerTimeText.transform.GetComponent<TextMesh>().color = Color.green ;

		isTimeWarning = false;
	}
	public void passengerLost() {
		// Same rise, shrink and return sequence as the dollar sign, but it holds longer: it leaves
		// at 2 s and resets at 5 s.
		iTween.MoveTo( passengerMissed, iTween.Hash( "y", passengerMissed.transform.position.y + 6.0f	 	,"easeType", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none, "time", 0.8f));
		iTween.MoveTo( passengerMissed, iTween.Hash( "x", passengerMissed.transform.position.x + 5 ,"easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 0.4f, "delay", 2.0f));
		iTween.ScaleTo( passengerMissed, iTween.Hash( "x", 0,"y", 0 ,"easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 0.4f, "delay", 2.0f));
		iTween.MoveTo( passengerMissed, iTween.Hash( "y", passengerMissed.transform.position.y ,"x", passengerMissed.transform.position.x  ,"easeType", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none, "time", 0, "delay", 5.0f));
		iTween.ScaleTo( passengerMissed, iTween.Hash( "x", 1,"y", 1 ,"easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 0.4f, "delay", 5.0f));
	
		passengerTimeText.transform.GetComponent<TextMesh>().color = Color.green ;
		isTimeWarning = false;
		startposition = false;
		passengerTime = 80;
		passengerImage.SetActive(false);
		// Marks the passenger currently held by driveScript as reached, so the refresh below hides
		// it and shows the remaining unreached groups again.
		driveScript.passengerScript.isReached = true;
		setArrayOfUnreachedPassengers();
	}
	/// <summary>
	/// Toggles the radio and its button sprite. isRadioOn tracks the state between presses.
	/// </summary>
	private void radioFunction () {
		if(!isRadioOn){
			playRadio();
			radioButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/RadioON", typeof(Sprite));
			isRadioOn =true;

		}
		else{
			stopRadio();
			//PLAY RADIO STOP MUSIC
			radioButton.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load("2D/GamePlay/RadioOff", typeof(Sprite));
			isRadioOn = false;
		}
	}
	public void playRadio() {
		// Random.Range with ints excludes the upper bound, so this picks 1, 2 or 3 and one of the
		// three clips.
		switch(Random.Range(1, 4)){
		case 1: {
			mAudioSource.clip = radioClip1;
			break;
		}
		case 2: {
			mAudioSource.clip = radioClip2;
			break;
		}
		case 3: {
			mAudioSource.clip = radioClip3;
			break;
		}
		}
		mAudioSource.rolloffMode = AudioRolloffMode.Linear;
		mAudioSource.Play();
	}
	public void stopRadio() {
		mAudioSource.Stop ();
	}
	/// <summary>
	/// Horn and crash play on the vehicle's source, which has linear rolloff, so their loudness
	/// falls off with distance from the vehicle.
	/// </summary>
	public void playHoun() {
		mAudioSource1.PlayOneShot(hornClip);
	}
	public void playCrashSound() {
		mAudioSource1.PlayOneShot(crashSoundClip);
	}

	/// <summary>
	/// The `audio` shortcut uses the vehicle's AudioSource component. That same source carries the
	/// engine loop whose pitch gameCalculation adjusts.
	/// </summary>
	public void playBusStart() {
		Vehicle.audio.PlayOneShot(busStartClip);
	}
	public void playBreakSound() {
	}
	public void playBusSound() {
		
		Vehicle.audio.Play();
	}
	public void stopBusSound() {
		Vehicle.audio.Stop();
	}
	/// <summary>
	/// Only plays the crash sound; the lifes count is not changed here.
	/// </summary>
	public void consumeLife() {
		playCrashSound();
	}
	public void setConsumeLifeFlag () {
		consumeLifeFlag = true;
	}

	public void BusStopFunction() {
		driveScript.applyBreak();
	}
	/// <summary>
	/// engineStart guards the one-time start clip and engine loop. After the first call it is 1, so
	/// later calls do nothing.
	/// </summary>
	private void startFunction() {
		if (driveScript.engineStart == 0){
			playBusStart();
			playBusSound();
			driveScript.engineStart = 1;
			
		}
	}
	/// <summary>
	/// isPause freezes both countdowns and the mouse buttons. The brake holds the vehicle, and the
	/// HUD is swapped for the pause menu. resumeFunction reverses each step.
	/// </summary>
	public void pauseFunction()
	{
		isPause = true;
		driveScript.applyBreak();
		hudObj.SetActive(false);
		pauseMenu.SetActive(true);
	}
	public void resumeFunction()
	{
		isPause = false;
		driveScript.releaseBreak();
		hudObj.SetActive(true);
		pauseMenu.SetActive(false);
	}

	/// <summary>
	/// Toggles the follow camera height between 10 (outside view) and 2 (inside view); insideCamera
	/// records which one is active.
	/// </summary>
	public void switchCameraFunction() {
		if(insideCamera) {
			smoothFollowScript.height = 10 ;
			insideCamera = false;
		}
		else {
			smoothFollowScript.height = 2 ;
			insideCamera = true;
		}
		
	}
	/// <summary>
	/// Resets this session's earnings and passenger count, sets an 80-second allowance per
	/// passenger, then picks level time, lives and passenger target from the stored level. For
	/// example, level 5 gives 500 s, 4 lives and 7 passengers.
	/// </summary>
	void setLevelValues() {
		PlayerPrefs.SetInt("Earning", 0);	
		PlayerPrefs.SetInt("Passenger", 0);
		numberOfPassengers = 0 ;
		passengerTime = 80;
		switch(PlayerPrefs.GetInt("Level")) {
			case 0 : {
				levelTime = 200;
				lifes = 10;
				break;
			}
			case 1 : {
				levelTime = 360;
				lifes = 5;
				totalPassengers = 5;
				break;
			}
			case 2 : {
				levelTime = 360;
				lifes = 5;
				totalPassengers = 5;
				break;
			}
			case 3 : {
				levelTime = 360;
				lifes = 5;
				totalPassengers = 5;
				break;
			}
			case 4 : {
				levelTime = 360;
				lifes = 6;
				totalPassengers = 5;
				break;
			}
			case 5 : {
				levelTime = 500;
				lifes = 4;
				totalPassengers = 7;
				break;
			}
			case 6 : {
				levelTime = 420;
				lifes = 4;
				totalPassengers = 7;
				break;
			}
			case 7 : {
				levelTime = 420;
				lifes = 4;
				totalPassengers = 5;
				break;
			}
			case 8 : {
				levelTime = 420;
				lifes = 4;
				totalPassengers = 6;
				break;
			}
			case 9 : {
				levelTime = 420;
				lifes = 3;
				totalPassengers = 8;
				break;
			}
			case 10 : {
				levelTime = 420;
				lifes = 3;
				totalPassengers = 5;
				break;
			}
			case 11 : {
				levelTime = 540;
				lifes = 3;
				totalPassengers = 7;
				break;
			}
			case 12 : {
				levelTime = 540;
				lifes = 3;
				totalPassengers = 5;
				break;
			}
			case 13 : {
				levelTime = 540;
				lifes = 2;
				totalPassengers = 5;
				break;
			}
			case 14 : {
				levelTime = 540;
				lifes = 2;
				totalPassengers = 7;
				break;
			}
			case 15 : {
				levelTime = 540;
				lifes = 2;
				totalPassengers = 7;
				break;
			}
			case 16 : {
				levelTime = 540;
				lifes = 1;
				totalPassengers = 8;
				break;
			}
			case 17 : {
				levelTime = 540;
				lifes = 1;
				totalPassengers = 6;
				break;
			}
			case 18 : {
				levelTime = 540;
				lifes = 1;
				totalPassengers = 5;
				break;
			}
			case 19 : {
				levelTime = 540;
				lifes = 1;
				totalPassengers = 5;
				break;
			}
			case 20 : {
				levelTime = 700;
				lifes = 1;
				totalPassengers = 7;
				break;
			}
		}

	}

}
