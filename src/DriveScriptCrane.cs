/*
 * Drives a wheeled vehicle through WheelColliders each frame. Input sets power, steer and brake,
 * coming from HUD touches that hit colliders tagged Race or Brake and, in the editor, from the
 * keyboard axes. Update then writes the steer angles, and either splits brake torque between the
 * front and powered wheels or applies motor torque. It reads wheel rpm back into busSpeed to set
 * the engine pitch and spins the visible wheel meshes to match. applyBreak and releaseBreak set
 * brake and also toggle the tail lights.
 */
using UnityEngine;

public class DriveScriptCrane : MonoBehaviour
{

	public  bool useKeyBoard;
	public Transform[] frontWheels;
	public Transform[] powerWheels;
	public Transform[] wheels;
	public Transform[] visibleWheels;
	public Transform[] visibleFrontWheels;
	
	public bool rotFrontalongY=true;
	

	public GameObject tailLights;
	public GameObject reverseLights;
	public float engineStart = 0.0f;
	public float enginePower = 30.0f;
	public float power;
	public float brakeValue = 0.01f;
	public float brake;
	public float maxSteer = 25;
	public float divider = 10.0f;
	public float steer;

	public float busSpeed;
	
	public bool raceOn;
	public float accelerator;
	public float acceleratorDirection;
	
	private RaycastHit hit;
	
	private Ray myRay;
	public GearChangeScript GearChange;
	public Camera hudcamera;
	private int touchCount;
	private GameObject hudCameraObj;
	
	private int Platform;
	private GameObject gameplay;
	
	public Vector3 centerOfMass_;
	public Vector3 centerOfMass_brake;
	
	private Vector3 CenterOfMass;
	
	void OnEnable()
	{
	}
	void levelComplete(GameObject obj)
	{
		pauseTruck();
	}

	// Use this for initialization
	void Start ()
	{
		audio.Play();
		CenterOfMass = centerOfMass_;
		Platform = (int)Application.platform;
		hudCameraObj = GameObject.Find("Hud Camera");
		
			for (var i = 0; i < frontWheels.Length; i++)
			{			
				GameObject F_wheel = frontWheels[i].transform.gameObject;
				var wheel = F_wheel.GetComponent<WheelCollider>();
				wheel.steerAngle = 0;
			}
	}
	
	// Update is called once per frame
	void Update()
	{
		
		// CenterOfMass is chosen further down by the brake state, so the value applied here is the
		// one picked on the previous frame.
		rigidbody.centerOfMass = CenterOfMass;
			touchCount = Input.touchCount; 
			// Only touches in the Moved or Stationary phase count, so holding a pedal keeps
			// acting; with no touch, power keeps its last value.
			for (int y = 0; y < Input.touchCount; y++) {
				Touch tch = Input.GetTouch(y);
				myRay = hudcamera.ScreenPointToRay(tch.position);
				if (Physics.Raycast(myRay, out hit))
				{					
      				 if (hit.collider != null) {
						if(tch.phase == TouchPhase.Moved || tch.phase == TouchPhase.Stationary)
						{
							if(hit.collider.tag == "Race"){
							Debug.Log("coming in race");
						    // GearChange.Direction sets the sign of the torque; for example, a
						    // Direction of -1 with the default enginePower of 30 gives -30.
						    power = GearChange.Direction * enginePower;
							releaseBreak();
							}
							if(hit.collider.tag == "Brake"){
							Debug.Log("coming in brake");
						   	power = 0;
							applyBreak();
							}
   	 					}
   					 }
  				}
			}
		// Keyboard driving is read only in the editor, on OSX or Windows.
		if(Platform == (int)RuntimePlatform.OSXEditor || Platform == (int)RuntimePlatform.WindowsEditor)
		{
			{
			
				if(useKeyBoard)
				{
					power = Input.GetAxis("Vertical") * enginePower;
					steer = Input.GetAxis("Horizontal") * maxSteer;
					if (Input.GetKey("space")) {
						applyBreak();			
					}
					else
						releaseBreak();
					
					Debug.Log("Power is "+power);
				}
		
			}
		}
		
		// Unlike power, steer is read from the keyboard in the editor even when useKeyBoard is
		// off; elsewhere it keeps whatever value the field holds.
		if(Platform == (int)RuntimePlatform.OSXEditor || Platform == (int)RuntimePlatform.WindowsEditor)
		{
			steer = Input.GetAxis("Horizontal") * maxSteer;
		}
		
		
		for (var i = 0; i < frontWheels.Length; i++)
		{			
			GameObject F_wheel = frontWheels[i].transform.gameObject;
			var wheel = F_wheel.GetComponent<WheelCollider>();
			wheel.steerAngle = steer;
		}
		
		
		
		// While braking, each front wheel gets half the torque of a powered wheel and motor torque
		// is cut; for example, brake 10 gives 5 on each front wheel.
		if (brake > 0)
		{
			CenterOfMass = centerOfMass_brake;
			for (var i = 0; i <frontWheels.Length; i++)
			{			
				GameObject F_wheel = frontWheels[i].transform.gameObject;
				var wheel = F_wheel.GetComponent<WheelCollider>();
				wheel.brakeTorque = (brake/2);
			}
			for (var i = 0; i < powerWheels.Length; i++)
			{
				GameObject P_wheel = powerWheels[i].transform.gameObject;
				var wheel = P_wheel.GetComponent<WheelCollider>();
				wheel.brakeTorque = brake;	
				wheel.motorTorque = 0;
			}
		}
		else
		{
			CenterOfMass = centerOfMass_;
			for (var i = 0; i < frontWheels.Length; i++)
			{			
				GameObject F_wheel = frontWheels[i].transform.gameObject;
				var wheel = F_wheel.GetComponent<WheelCollider>();
				wheel.brakeTorque = 0;
			}
			for (var j = 0; j < wheels.Length; j++)
			{
				GameObject wheel = this.getWheel(j);
				var mycollider = wheel.GetComponent<WheelCollider>();
				mycollider.brakeTorque = 0;
			}
			for(var k = 0; k < powerWheels.Length; k++)
			{
				GameObject P_wheel = powerWheels[k].transform.gameObject;
				var wheel = P_wheel.GetComponent<WheelCollider>();
				// Motor torque is only applied under 90 rpm; above it the wheels are not driven.
				if(busSpeed < 90){
					wheel.motorTorque = power;
				}
				else
					wheel.motorTorque = 0;
				Debug.Log("wheel collider motor torque "+wheel.motorTorque);
			}
		}
		// busSpeed is the rpm of wheel index 1, so wheels needs at least two entries; the motor
		// check above used the previous frame's value.
		busSpeed = this.GetCollider(1).rpm;
		// Pitch rises 0.005 per rpm: 100 rpm gives 1.5, and negative rpm lowers it below 1.
		audio.pitch = 1.0f + (busSpeed / 200);
		for (var n = 0; n < visibleFrontWheels.Length; n++)
		{
			if(rotFrontalongY)
			{
				visibleFrontWheels[n].transform.localRotation = Quaternion.Euler(0,steer,0);
			}
			else
			{
				visibleFrontWheels[n].transform.localRotation = Quaternion.Euler(0, 0, steer);
			}
		}
		for (var n = 0; n < visibleWheels.Length; n++)
		{
			// One rpm is 6 degrees per second, so multiplying by 6 and deltaTime turns rpm into
			// this frame's rotation; 10 rpm turns the mesh 60 degrees per second.
			this.getVisibleWheel(n).transform.Rotate(busSpeed * 6 * Time.deltaTime, 0,0);
		}
	}

	public void applyBreak()
	{
		// Brake torque scales with mass: a 1000 kg body with brakeValue 0.01 gives 10.
		brake = rigidbody.mass * brakeValue;
		tailLights.SetActive(true);
	}
	
	
	public void releaseBreak()
	{
		brake = 0;
		tailLights.SetActive(false);
	}
	
	
	GameObject getWheel(int n){
		return this.wheels[n].gameObject;
	}
	GameObject getVisibleWheel(int n)
	{
		return this.visibleWheels[n].gameObject;
	}
	WheelCollider GetCollider(int n){
		GameObject go = this.wheels[n].transform.gameObject;
		return go.GetComponent<WheelCollider>();
	}
	/// <summary>
	/// Making the body kinematic stops physics from moving it; resumeTruck undoes this.
	/// </summary>
	public void pauseTruck()
	{
		transform.GetComponent<Rigidbody>().isKinematic = true;
	}
	public void resumeTruck()
	{
		transform.GetComponent<Rigidbody>().isKinematic = false;
	}
	void OnDisable()
	{
	}
	public void stopsound()
	{
		audio.Stop();
	}
	public void ResumeSound()
	{
		audio.Play();
	}
}
