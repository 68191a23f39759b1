/*
 * Drives a four-wheel-collider vehicle and runs the pick-up and drop-off of passengers, reporting
 * each step to the HUD script found in Start. Each Update casts a ray straight down: landing on a
 * "PassengerStart" or "PassengerEnd" marker sets isBusParked and plays a pick or drop animation.
 * While isBusParked is false, input becomes steering, motor and brake torque. While it is true,
 * the body is braked and made kinematic and a trigger until pickDone or dropDone clears the flag.
 * A drop spawns a walking copy of the passenger at the back door three seconds later.
 */
using UnityEngine;
using System.Collections;

public class DriveScript : MonoBehaviour {
	/// <summary>
	/// Indexes used: 0 and 1 are steered colliders, 2 and 3 are driven colliders, 4 to 7 are meshes
	/// spun by rpm, and 8 and 9 are meshes turned by steer, so at least ten entries are needed.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Ascending speed thresholds that EngineSound reads as gear boundaries.
	/// </summary>
	public int[] gearRatio;	
	public GameObject tailLights;	
	public GameObject reverseLights;	
	public GameObject CameraTarget;	
	public GameObject forntDoor;
	public GameObject backDoor;
	public bool isBusParked;	
	public GameObject passengers;	
	public GameObject tempDropPassenger;	
	public int numberOfPassengers;	
	public float enginePower=30;	
	public float maxSteer=25;	
	public float divider=10;	
	public float engineStart;	
	public float power = 0;	
	public float brake = 0;	
	public float steer = 0;	
	public float speed;	
	public float topSpeed;	
	public float busSpeed;	
	public bool raceOn;	
	public float accelerator;	
	public Vector3 centerOfMass;	
	[HideInInspector]
	public Transform tempPassenger;	
	[HideInInspector]
	public Passenger passengerScript;
	float enginPitch = 1;
	RaycastHit hit;
	Ray myRay;
	GameObject parkingPosition;
	public GameObject hudCameraObj;
	public HudCameraScript hudScript;
	RuntimePlatform Platform;
	GameObject gameplay;
	PassengerExitAI passengerExitAI;
	void Start () {
		// Only values 1 to 4 override power and top speed; any other stored value keeps the
		// inspector values.
		if (PlayerPrefs.GetInt("Vehicle")==1)
		{
			enginePower =30;
		 	topSpeed =300;
		}
		if (PlayerPrefs.GetInt("Vehicle")==2)
		{
			enginePower =35;
		 	topSpeed =330;
		}
		if (PlayerPrefs.GetInt("Vehicle")==3)
		{
			enginePower =40;
		 	topSpeed =360;
		}
		if (PlayerPrefs.GetInt("Vehicle")==4)
		{
			enginePower =45;
		 	topSpeed =400;
		}
		isBusParked = false;
		parkingPosition = new GameObject();
		Platform = Application.platform;
		
		hudCameraObj = GameObject.Find("Hud Camera");
		// Found by name, so a scene without "Hud Camera" throws here and leaves hudScript unset.
		hudScript = (HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
	}
	
	void Update () {
	
		soundController();	
		transform.gameObject.rigidbody.centerOfMass = centerOfMass;
		rayCastFunction();
		if(!isBusParked)
		{
			settingVechicelObjects();
			inputVechicleDriveFunction();
		}
		else
		{
			applyBreak();
			// Kinematic plus trigger holds the parked bus in place and lets bodies pass through it
			// while an animation plays.
			transform.rigidbody.isKinematic = true;
			transform.collider.isTrigger = true;
		}
	}
	
	public void soundController()
	{
	}
	
	/// <summary>
	/// The loop keeps the last gear band whose lower threshold is at or below busSpeed; with ratios
	/// {20,40,60} and busSpeed 30 it stops at 40, leaving pitch (30-0)/(20-0)+0.1 = 1.6. Below the
	/// first threshold it breaks at once and keeps the previous pitch.
	/// </summary>
	void EngineSound()
	{
		float lowerGear=0;
		float upperGear=0;
		
		for(int i=0;i<gearRatio.Length;i++)
		{
			if(gearRatio[i]>busSpeed)
			{
				break;
			}
			if(i==0)
			{
			lowerGear = 0;
			upperGear = gearRatio[i];
			}
			else
			{
			lowerGear = gearRatio[i - 1];
			upperGear = gearRatio[i];
			}
			enginPitch = ((busSpeed-lowerGear)/(upperGear-lowerGear))+0.1f;
		}
		audio.pitch = enginPitch;
	}
	
	public void rayCastFunction()
		{
		Vector3 up = transform.TransformDirection(Vector3.up);
		if (Physics.Raycast(transform.position, -up, out hit))
		{
			Debug.DrawLine (transform.position, hit.point, Color.red);
			// The marker's parent is taken as the passenger root; the marker is deactivated so the
			// same stop cannot fire again.
			if(hit.collider.gameObject.tag == "PassengerStart")
			{
				
				isBusParked = true;
				CameraTarget.transform.localRotation = Quaternion.Euler(0,110,0);
				applyBreak();
				tempPassenger = hit.collider.transform.parent;
				hudScript.passengerPickFunction(tempPassenger);
				passengerScript = (Passenger)tempPassenger.GetComponent("Passenger");
				
				hit.collider.gameObject.SetActive(false);
				transform.animation.Play("Passenger Pick");
			}
			// Relies on passengerScript from the earlier pickup to mark that passenger as reached.
			if(hit.collider.gameObject.tag == "PassengerEnd")
			{
				hit.collider.gameObject.SetActive(false);
				isBusParked = true;
				CameraTarget.transform.localRotation = Quaternion.Euler(0,110,0);
				applyBreak();
				transform.animation.Play("Passenger Drop");
				transform.collider.isTrigger = true;
				dropPassenger();
				hudScript.startposition = false;
				passengerScript.isReached = true;
				hudScript.setArrayOfUnreachedPassengers();
			}
		}
	}
	
	public void settingVechicelObjects()
	{
				// An accelerator value of -1 means reverse.
				if(accelerator == -1)
				{
					reverseLights.SetActive(true);
				}
				else
				{
					reverseLights.SetActive(false);
			
				}
	}
	public void inputVechicleDriveFunction()
		{
		// An engineStart of 0 gives no torque. In the editor the keyboard axes replace this value
		// on the next lines.
		power = accelerator*enginePower*engineStart;	

			if(Platform == RuntimePlatform.WindowsEditor || Platform == RuntimePlatform.OSXEditor)
		{
			power = Input.GetAxis("Vertical") * enginePower; 
			steer = Input.GetAxis("Horizontal") * maxSteer;

		if (Input.GetKey("space"))
				{
					applyBreak();
				}
				else
				{
					releaseBreak();	
				}
				if(Input.GetAxis("Vertical")==-1)
				{
					reverseLights.SetActive(true);
				}
				else
				{
					reverseLights.SetActive(false);
			
				}
		}
		GetCollider(0).steerAngle = steer;
		GetCollider(1).steerAngle = steer;
		getWheel(8).transform.localRotation = Quaternion.Euler(0, steer,0);
		getWheel(9).transform.localRotation = Quaternion.Euler(0, steer,0);	
		// 6 * radius approximates the circumference (2π r), and rpm * 60 / 1000 turns it into
		// distance per hour in thousands: radius 0.5 and rpm 100 give 6*0.5*100*60/1000 = 18.
		busSpeed =(6 * GetCollider(2).radius * GetCollider(2).rpm * 60 / 1000) ; 
		speed = 6 * GetCollider(2).radius * GetCollider(2).rpm * 60 / 1000; 
			// Braking cuts motor torque on the driven wheels 2 and 3, so throttle and brake never
			// act together.
			if (brake>0)
			{
				GetCollider(0).brakeTorque=brake;
				GetCollider(1).brakeTorque=brake;
				GetCollider(2).brakeTorque=brake;
				GetCollider(3).brakeTorque=brake;
				GetCollider(2).motorTorque =0;
				GetCollider(3).motorTorque =0;
			}
			else
			{
				
				GetCollider(0).brakeTorque=0;
				GetCollider(1).brakeTorque=0;
				GetCollider(2).brakeTorque=0;
				GetCollider(3).brakeTorque=0;
				GetCollider(2).motorTorque =power;
				GetCollider(3).motorTorque =power;
			}
			
			// Past topSpeed, or at -200 or lower in reverse, motor torque is cut and only the
			// current brake value is applied.
			if(busSpeed > topSpeed)
			{
				GetCollider(0).brakeTorque=brake;
				GetCollider(1).brakeTorque=brake;
				GetCollider(2).brakeTorque=brake;
				GetCollider(3).brakeTorque=brake;
				GetCollider(2).motorTorque =0;
				GetCollider(3).motorTorque =0;
			}
			if(busSpeed <= -200)
			{
				GetCollider(0).brakeTorque=brake;
				GetCollider(1).brakeTorque=brake;
				GetCollider(2).brakeTorque=brake;
				GetCollider(3).brakeTorque=brake;
				GetCollider(2).motorTorque =0;
				GetCollider(3).motorTorque =0;
			}
			// rpm * 6 is degrees per second (360/60), scaled by frame time; all four meshes follow
			// collider 2.
			getWheel(4).transform.Rotate(GetCollider(2).rpm * 6 * Time.deltaTime,0,0);
			getWheel(5).transform.Rotate(GetCollider(2).rpm * 6 * Time.deltaTime,0,0);
			getWheel(6).transform.Rotate(GetCollider(2).rpm * 6 * Time.deltaTime,0,0);
			getWheel(7).transform.Rotate(GetCollider(2).rpm * 6 * Time.deltaTime,0,0);
		}
		
		public void applyBreak()
		{
			// Brake torque scales with mass: a 2000 kg body gets 500.
			brake = rigidbody.mass * 0.25f;
			tailLights.SetActive(true);
		}
		public void releaseBreak()
		{
			brake = 0;
			tailLights.SetActive(false);
		}
		/// <summary>
		/// Restores normal physics after the pick animation and flags the HUD to start the
		/// passenger's trip.
		/// </summary>
		public void pickDone()
		{
			transform.rigidbody.isKinematic = false;
			transform.collider.isTrigger = false;
			hudScript.startposition = true;
			isBusParked = false;
			CameraTarget.transform.localRotation = Quaternion.Euler(0,0,0);
		}
		public void dropDone()
		{
			isBusParked = false;
			CameraTarget.transform.localRotation = Quaternion.Euler(0,0,0);
			transform.rigidbody.isKinematic = false;
			transform.collider.isTrigger = false;
			hudScript.passengerDroped();
		}
		/// <summary>
		/// Marks the passenger as reached so the HUD drops it from its unreached list, and resets
		/// passengerTime to 60.
		/// </summary>
		public void passengerLost()
		{
			Debug.Log("Passenger Lost");
			hudScript.startposition = false;
			hudScript.passengerTime = 60;
			passengerScript.isReached = true;
			hudScript.setArrayOfUnreachedPassengers();
		}
		
		
		public void dropPassenger()
		{
			StartCoroutine (WaitAndGeneratePassenger (3));
		}
		public IEnumerator WaitAndGeneratePassenger(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			generatePassenger();
		}
		public void generatePassenger()
		{
			// Needs the passenger root's second child to hold the figure as its first child; the
			// copy swaps its enter AI for an exit AI and appears at the back door.
			tempDropPassenger= (GameObject) Instantiate(tempPassenger.transform.GetChild(1).transform.GetChild(0).gameObject);
			Destroy(tempDropPassenger.GetComponent<PassengerEnterAI>());
			tempDropPassenger.AddComponent<PassengerExitAI>();
			tempDropPassenger.transform.position = backDoor.transform.position;
			tempDropPassenger.SetActive(true);
		}

	void OnTriggerEnter(Collider other) 
	{
		
	}
	
	void OnCollisionEnter(Collision collision) {
			// A "Hardle" collision costs a life. Hitting an object named exactly "Passenger" ends
			// the game.
			if (collision.gameObject.tag == "Hardle")
			{
				Handheld.Vibrate();
				hudScript.consumeLife();
			}
			if(collision.gameObject.name == "Passenger")
			{
				Debug.Log("sasa");
				PlayerPrefs.SetString("GameOver", "GameOver");
				Application.LoadLevel("Game Over");
			}
     }
	 
	 
	 
		GameObject getWheel(int n)
		{
		return wheels[n].gameObject;
		}
		
		/// <summary>
		/// Looks the component up on every call, and is called many times per frame; a wheel
		/// without a WheelCollider yields null.
		/// </summary>
		WheelCollider GetCollider(int n) 
		{ 
		return (WheelCollider)wheels[n].transform.gameObject.GetComponent(typeof(WheelCollider));
	    }
	
}
