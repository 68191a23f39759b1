/*
 * Each frame, casts a ray from the mouse into the scene; on left-button release over the main-menu
 * object it loads the main menu, and over the more-games object it opens a store page.
 */
using UnityEngine;

public class GameCompleted : MonoBehaviour
{
	public GameObject MainMenuButton;
	public GameObject moreGamesButton;
	RaycastHit hit = new RaycastHit ();
	Ray myRay;
	// Use this for initialization
	void Start (){
		
	}
	// Update is called once per frame
	void Update ()
	{
		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		// The ray is cast every frame, but a hit only counts on the frame the button comes up.
		if (Physics.Raycast (myRay, out hit) && Input.GetMouseButtonUp (0)) {
			buttonUpFunctions(hit);
		}
	}
	void buttonUpFunctions( RaycastHit mhit)
	{
		if (mhit.collider.gameObject == MainMenuButton.gameObject) {
			Application.LoadLevel("Main Menu");
		}
		if(mhit.collider.gameObject == moreGamesButton.gameObject){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en_GB");

		}
	}
}
