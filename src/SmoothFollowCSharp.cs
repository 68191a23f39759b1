using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour {
	public float distance = 10;
	public float height = 2;
	public float damping = 3;
	Transform target;
	void LateUpdate () {
		// The truck is chosen when the level starts, so the target is the camera target of the
		// truck the HUD drives.
		if(target == null)
		{
			target = ((HudCameraScript)GameObject.Find("Hud Camera").GetComponent("HudCameraScript")).driveScript.CameraTarget.transform;
		}
		// Eases towards a place behind the target at the given height, turning with it.
		Vector3 wantedPosition = target.position + target.rotation * new Vector3(0, height, -distance);
		transform.position = Vector3.Lerp(transform.position, wantedPosition, damping * Time.deltaTime);
	}
}
