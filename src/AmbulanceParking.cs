/*
 * Runs a two-stage ambulance mission. A ray cast straight down from this object finds which
 * parking zone it is over, and each zone freezes the ambulance and hides the controls. Start shows
 * the accident scene, aims the arrow at destination 0 and hides the controls for five seconds.
 * Reaching the accident zone aims the arrow at destination 1, shows the hospital point and brings
 * control back five seconds later. Reaching the hospital zone sets the shared completion flag
 * after half a second.
 */
using UnityEngine;
using System.Collections;

public class AmbulanceParking : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	public GameObject AccidentPlace;
	public GameObject Patients;
	
	public GameObject DestinationParkingPoint;
	public GameObject Vehicles;
	
	public GameObject StripText1;
	public GameObject StripText2;
	public GameObject DriveControls;
	public GameObject Steering;
	public GameObject Ambulance;
	
	public AmbulanceArrowLookAt AmbulanceArrow;
	// Use this for initialization
	void Start () {

		AmbulanceArrow.i = 0;
		
	   	Constants.level2completionchecker =false;
		Constants.isGameSlow =true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		StartCoroutine(ObjectiveReset());
		AccidentPlace.SetActive(true);
		Patients.SetActive (true);
		Vehicles.SetActive (true);
		DestinationParkingPoint.SetActive (false);
		
	}

	void Update () {

		Vector3 forward = transform.TransformDirection( -Vector3.up);
		Debug.DrawRay (transform.position, forward*15.5f, Color.green);
		
		// The ray is 15.5 units long, the same as the debug ray, and the tag is read from the
		// first collider it hits.
		if(Physics.Raycast (transform.position,forward,out  hit ,15.5f))
		{
		Debug.Log ("ray hit object:"+hit.transform.name);
			
			if(hit.transform.tag =="AmbulanceAccidentParking")
			{
				AmbulanceArrow.i = 1;

				AccidentPlace.SetActive (false);
				Patients.SetActive (false);
				Vehicles.SetActive (true);
				DestinationParkingPoint.SetActive (true);
				Constants.isGameSlow =true;
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				// Kinematic mode stops physics from moving the ambulance until ResetKinematic1
				// clears it.
				Ambulance.GetComponent<Rigidbody>().isKinematic=true;
				StartCoroutine(ResetKinematic1());
			}
			if(hit.transform.tag == "AmbulanceHospitalParking")
			{
				DestinationParkingPoint.SetActive (false);
				Vehicles.SetActive (false);
				Constants.isGameSlow =true;
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				Ambulance.GetComponent<Rigidbody>().isKinematic=true;
				StartCoroutine(ResetKinematic2());
				

			}
		}
}
	
	IEnumerator ObjectiveReset()
	{
		
		yield return new WaitForSeconds(5.0f);
		Constants.isGameSlow =false;
		StripText1.SetActive(false);
		DriveControls.SetActive(true);
		Steering.SetActive(true);
	}
	IEnumerator ResetKinematic1()
	{		
		yield return new WaitForSeconds(5.0f);
		Constants.isGameSlow =false;
		Ambulance.GetComponent<Rigidbody>().isKinematic=false;
		StripText2.SetActive(false);
		DriveControls.SetActive(true);
		Steering.SetActive(true);
		
		
	}
	IEnumerator ResetKinematic2()
	{		
		
		yield return new WaitForSeconds(0.5f);
		// Only this shared flag marks the level as done; the controls stay hidden.
		Constants.level2completionchecker =true;
	}
	
	
	

}
