/*
 * Runs a single-stop SUV parking objective. Start points the arrow at index 2, shows the parking
 * point and locks the controls for 5 seconds. When a downward 15.5-unit ray from this object hits
 * a collider tagged SUVParking1, the car is frozen and the point hidden, and
 * Constants.level3completionchecker is set half a second later.
 */
using UnityEngine;
using System.Collections;

public class DeathCarLevel3 : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public GameObject ParkingPoint1;
	public GameObject SUVCar;
	
	public GameObject StripText1;
	
	public GameObject DriveControls;
	public GameObject Steering;
	
	public GameObject Arrow;
	
	public AmbulanceArrowLookAt AmbulanceArrow;
	
	int j;

	// Use this for initialization
	void Start () {		
		AmbulanceArrow.i = 2;
		
		Constants.level3completionchecker=false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		
		StartCoroutine(ObjectiveReset());
		
		ParkingPoint1.SetActive(true);
		
		Arrow.SetActive(true);
		AmbulanceArrow.i = 2;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		Debug.DrawRay(transform.position, fwd * 15.5f,Color.green);
		if (Physics.Raycast(transform.position, fwd, out hit, 15.5f))
		{
			Debug.Log("ray hit object:"+hit.transform.name);
		  	if(hit.transform.tag == "SUVParking1")
		  	{
				// Only the rigidbody is frozen here; the drive controls and the slow flag are left
				// as they are.
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				
				ParkingPoint1.SetActive(false);
				
				StartCoroutine(ResetKinematic3());
		  	}
		}
	}
	
	
	IEnumerator ObjectiveReset()
	{
		yield return new WaitForSeconds(5);
		Constants.isGameSlow = false;
	
		StripText1.SetActive(false);
		DriveControls.SetActive(true);
		Steering.SetActive(true);
	}
	
	IEnumerator ResetKinematic3()
	{		
		yield return new WaitForSeconds(0.5f);	
		
		Constants.level3completionchecker=true;
	}
}
