/*
 * Runs the main menu: it shows a splash on first entry, seeds first-run preferences, and turns
 * mouse releases over 3D buttons into scene loads, links, feedback mail or quitting. An Escape
 * press and the dialog buttons slide the exit dialog with iTween.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject playButton;
	public GameObject moreappsButton;
	public GameObject feedbackButton;
	public GameObject exitDialog;
	public GameObject exitDialogYesButton;
	public GameObject exitDialogNoButton;
	public AudioClip clickSound;
	RaycastHit hit;
	Ray myRay;
	public GameObject Splash;
// Use this for initialization
	void Awake(){
		}
	void Start () {
	// Splash is 0 on a fresh launch and after exiting through the dialog, so the splash plays
	// again; the first-run values below are seeded once.
	if (PlayerPrefs.GetInt("Splash") == 0)
		{
			GetComponent<AudioSource>().enabled = false;
			// The delayed call hides the splash and sets Splash to 1, so reloading the menu in the
			// same session skips it.
			Invoke("wait",9.95f);
			PlayerPrefs.SetInt("AdColonyAd",0);
			PlayerPrefs.SetInt("levelSelectionChartBoost", 0);
			// Each guard flag is saved with its value, so these defaults are written only on the
			// first run.
			if(PlayerPrefs.GetInt("setLevelValues") == 0){
				PlayerPrefs.SetInt("LevelComplition", 4);
				PlayerPrefs.SetInt("setLevelValues", 1);
			}
			if(PlayerPrefs.GetInt("firstLevelPref") == 0){
				
				PlayerPrefs.SetInt("firstLevelComplete", 1);
				PlayerPrefs.SetInt("firstLevelPref", 1);
			}
		}
		if (PlayerPrefs.GetInt("Splash") == 1)
		{
			Splash.SetActive(false);
			GetComponent<AudioSource>().enabled = true;
		}
		// Keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep ;
	}
	
	// Update is called once per frame
	void Update () {
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);    
		// A click counts only on button release while the cursor ray hits a collider.
		if(Physics.Raycast(myRay,out hit)&&   Input.GetMouseButtonUp(0))    {
			buttonFunctions(hit);
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Slides the dialog to y -10; the No button moves it back to -15.
			iTween.MoveTo(exitDialog, iTween.Hash("y", -10f,"easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none,"time",1f));
			}
	}
void buttonFunctions(RaycastHit mhit){
			// Buttons are matched by GameObject identity against the collider that was hit.
			if(mhit.collider.gameObject == playButton.gameObject)
			{
				
				
				if(Application.platform == RuntimePlatform.Android)
					AdMediator.showInterstitial();
				
				
			Camera.main.audio.PlayOneShot(clickSound);
			Application.LoadLevel("Vehicle Selection");
			}
		if(mhit.collider.gameObject == moreappsButton.gameObject)
		{
			Camera.main.audio.PlayOneShot(clickSound);
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Publisher");

		}
		if(mhit.collider.gameObject == feedbackButton.gameObject)
		{
			Camera.main.audio.PlayOneShot(clickSound);
			SendFeedbackMail();
		}
		if(mhit.collider.gameObject == exitDialogYesButton.gameObject)
		{
			// Resetting Splash makes the next launch play the splash again.
			PlayerPrefs.SetInt("Splash",0);
			if(Application.platform == RuntimePlatform.Android)
				Application.Quit();
			else 
				Application.Quit();
		}
		if(mhit.collider.gameObject == exitDialogNoButton.gameObject)
		{
			iTween.MoveTo(exitDialog, iTween.Hash("y", -15f,"easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none,"time",1f));
		}
	
	
		
	}
	void wait()
	{
		Splash.SetActive(false);
		GetComponent<AudioSource>().enabled = true;
		PlayerPrefs.SetInt("Splash",1);
	}
	
	
	
	/// <summary>
	/// Uses an Android Java class through AndroidJavaClass, which works only on an Android device,
	/// and passes four strings to its instance's sendEmail method.
	/// </summary>
	public void SendFeedbackMail()
	{
		AndroidJavaObject emailActivity;
		AndroidJavaClass emailActivityClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		emailActivity = emailActivityClass.CallStatic<AndroidJavaObject>("instance");
		emailActivity.Call("sendEmail",new object[] {"Garbage Truck Simulator", "com.example.garbagetrucksimulator"," 1, 1.0 ", "admin@support.example"});
	}
	
	
}
