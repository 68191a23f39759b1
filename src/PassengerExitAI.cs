using UnityEngine;

public class PassengerExitAI : MonoBehaviour {
	public float walkSpeed = 2;
	public float lifeTime = 5;
	Vector3 walkDirection;
	void Start () {
		HudCameraScript hudScript = (HudCameraScript)GameObject.Find("Hud Camera").GetComponent("HudCameraScript");
		// The rider steps out of the back door and walks on, away from the truck, until it is gone.
		walkDirection = hudScript.driveScript.transform.TransformDirection(-Vector3.forward);
		Destroy(gameObject, lifeTime);
	}
	
	void Update () {
		transform.position += walkDirection * walkSpeed * Time.deltaTime;
	}
}
