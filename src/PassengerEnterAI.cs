using UnityEngine;

public class PassengerEnterAI : MonoBehaviour {
	public bool isBusArrive;
	public float walkSpeed = 2;
	HudCameraScript hudScript;
	void Start () {
		hudScript = (HudCameraScript)GameObject.Find("Hud Camera").GetComponent("HudCameraScript");
	}
	
	void Update () {
		// Once the bus has arrived the rider walks to its front door and boards, so it is hidden.
		if(isBusArrive)
		{
			Vector3 door = hudScript.driveScript.forntDoor.transform.position;
			transform.position = Vector3.MoveTowards(transform.position, door, walkSpeed * Time.deltaTime);
			if(Vector3.Distance(transform.position, door) < 0.1f)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
