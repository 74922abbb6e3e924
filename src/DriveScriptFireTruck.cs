/*
 * Drives a multi-axle truck from the keyboard axes through the WheelColliders held in the wheels
 * array. Each frame Update turns the vertical axis into motor torque and the horizontal axis into
 * steering, which goes to colliders 0 and 1 and to visual meshes 8 and 9. It then either brakes
 * the eight collider wheels or drives the front pair. The space key switches braking through
 * applyBreak and releaseBreak, which also toggle the tail lights. The visual wheels spin from
 * collider 2's rpm.
 */
using UnityEngine;

public class DriveScriptFireTruck : MonoBehaviour {
	public Transform[] wheels;
	public GameObject tailLights;
	public GameObject reverseLights;
	public float engineStart;
	public float enginePower=40;
	public float brakeValue=0.05f;
	public float power;
	public float brake;
	public float steer;
	public float busSpeed;
	public bool raceOn;
	public float accelerator;
	public float maxSteer = 35;
	RaycastHit hit;
	Ray myRay;
	public float divider=10;
	public Vector3 centerOfMass_;
	public Vector3 centerOfMass_brake; 
	Vector3 CenterOfMass;
	GameObject hudCameraObj;
 	int Platform;
	GameObject gameplay;
	void Start () {
		audio.rolloffMode = AudioRolloffMode.Linear;
		CenterOfMass = centerOfMass_;
		Platform = (int)Application.platform;
		hudCameraObj = GameObject.Find("Hud Camera");
	}
	
	
	
	public void applyBreak(){
		// Brake torque scales with mass: a 4000 kg body with the default 0.05 gives 200, and
		// Update halves it to 100 on steering colliders 0 and 1.
		brake = rigidbody.mass * brakeValue;
		tailLights.SetActive(true);
	}
	public void releaseBreak(){
		brake = 0;
		tailLights.SetActive(false);
	}
	
	
	void Update () {
		
		// Reassigned every frame because the branch below swaps CenterOfMass between the normal
		// and braking offsets, so a swap takes effect on the next frame.
		rigidbody.centerOfMass = CenterOfMass;
		Vector3 localVelocity = transform.TransformDirection(Vector3.up);
		Vector3 globalVelocity = transform.TransformDirection(Vector3.forward);
 
		power = accelerator * enginePower * engineStart;
		// Replaces the value from the line above, so power comes only from the vertical axis times
		// enginePower: full forward with the default gives 40.
		power = (Input.GetAxis("Vertical")* enginePower);

		if(Input.GetKey("space"))
			applyBreak();
		else
			releaseBreak();
		// With the default divider of 10, a full axis gives 10 degrees at the colliders; the
		// visual front wheels turn 1.2 times that, 12 degrees.
		steer = Input.GetAxis("Horizontal") * divider;
		
		GetCollider(0).steerAngle = steer;
		GetCollider(1).steerAngle = steer;
		
		getWheel(8).transform.localRotation = Quaternion.Euler(0, steer*1.2f, 0);
		getWheel(9).transform.localRotation = Quaternion.Euler(0, steer*1.2f, 0);
		
		
		//brake torque for all wheels
		if (brake > 0) {
			CenterOfMass = centerOfMass_brake;
			GetCollider(0).brakeTorque = brake/2;
			GetCollider(1).brakeTorque = brake/2;
			GetCollider(2).brakeTorque = brake;
			GetCollider(3).brakeTorque = brake;
			GetCollider(10).brakeTorque = brake;
			GetCollider(11).brakeTorque = brake;
			GetCollider(12).brakeTorque = brake;
			GetCollider(13).brakeTorque = brake;

			GetCollider(0).motorTorque = 0;
			GetCollider(1).motorTorque = 0;
			GetCollider(2).motorTorque = 0;
			GetCollider(3).motorTorque = 0;
			GetCollider(10).motorTorque = 0;
			GetCollider(11).motorTorque = 0;
			GetCollider(12).motorTorque = 0;
			GetCollider(13).motorTorque = 0;
		}
		//drive if brake is not applied
		else {
			CenterOfMass = centerOfMass_;
			//no wheel brake
			GetCollider(0).brakeTorque = 0f;
			GetCollider(1).brakeTorque = 0f;
			GetCollider(2).brakeTorque = 0f;
			GetCollider(3).brakeTorque = 0f;
			GetCollider(10).brakeTorque = 0f;
			GetCollider(11).brakeTorque = 0f;
			GetCollider(12).brakeTorque = 0f;
			GetCollider(13).brakeTorque = 0f;
			//no brake and forward drive
			GetCollider(0).motorTorque = power;
			GetCollider(1).motorTorque = power;
		}
		
		// Collider 2's rpm drives all eight visual wheels. Times 6 converts it to degrees per
		// second (360 / 60), so 100 rpm turns each mesh 600 degrees per second.
		busSpeed = GetCollider(2).rpm;
		getWheel(4).transform.Rotate(GetCollider(2).rpm*6 * Time.deltaTime , 0, 0);
		getWheel(5).transform.Rotate(GetCollider(2).rpm*6 * Time.deltaTime , 0, 0);
		getWheel(6).transform.Rotate(GetCollider(2).rpm*6 * Time.deltaTime , 0, 0);
		getWheel(7).transform.Rotate(GetCollider(2).rpm*6 * Time.deltaTime , 0, 0);
		getWheel(14).transform.Rotate(GetCollider(2).rpm*6 * Time.deltaTime , 0, 0);
		getWheel(15).transform.Rotate(GetCollider(2).rpm*6 * Time.deltaTime , 0, 0);
		getWheel(16).transform.Rotate(GetCollider(2).rpm*6 * Time.deltaTime , 0, 0);
		getWheel(17).transform.Rotate(GetCollider(2).rpm*6 * Time.deltaTime , 0, 0);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Hardle"){
			Handheld.Vibrate();
		}

		if(collision.gameObject.tag == "UnderPass"){
			Debug.Log("Underpass detected");	
		}
	}
	void OnTriggerEnter (Collider c)
	{
		if(c.collider.tag == "UnderPass")
		{

		}
	}
	void OnTriggerExit (Collider c)
	{
		if(c.collider.tag == "UnderPass")
		{
			Debug.Log("UnderPass OnTriggerExit");
		}
	}
	
	/// <summary>
	/// Indexes wheels directly, so the array needs at least 18 entries for the indices used in
	/// Update.
	/// </summary>
	GameObject getWheel(int n) //n is wheel number
	{
		return wheels[n].gameObject;
	}
	
	WheelCollider GetCollider(int n) //n is wheel number
	{
		return (WheelCollider)wheels[n].transform.gameObject.GetComponent("WheelCollider");
	}
	

	
}
