/*
 * Runs the crane parking objective. Start hides the drive controls and flags the game slow, and 5
 * seconds later ObjectiveReset gives control back and hides the first strip text. Each frame a
 * 15.5-unit ray cast down from this object looks for a collider tagged CraneParking1. On a hit the
 * crane is frozen and the controls hidden, and half a second later
 * Constants.level5completionchecker is set.
 */
using UnityEngine;
using System.Collections;

public class CraneParking : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public GameObject PickPoint1;
	public GameObject PickPoint2;
	
	public GameObject Crane;
	
	public GameObject StripText1;
	public GameObject StripText2;
	
	public GameObject DriveControls;
	public GameObject Steering;
	
	public AmbulanceArrowLookAt AmbulanceArrow;

	// Use this for initialization
	void Start () {
		PickPoint1.SetActive(true);
		PickPoint2.SetActive(false);
		AmbulanceArrow.i = 0;
		Constants.level5completionchecker=false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		
		StartCoroutine(ObjectiveReset());
		PickPoint1.SetActive(true);
		PickPoint2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		// TransformDirection turns local down into world space, so the ray follows the object's
		// tilt.
		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		Debug.DrawRay(transform.position, fwd * 15.5f,Color.green);
		if (Physics.Raycast(transform.position, fwd, out hit, 15.5f))
		{
			Debug.Log("ray hit object:"+hit.transform.name);
		  	if(hit.transform.tag == "CraneParking1")
		  	{
				AmbulanceArrow.i = 1;
				Constants.isGameSlow = true;
				PickPoint1.SetActive(false);
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				Crane.GetComponent<Rigidbody>().isKinematic = true;
				
				// A new coroutine starts on every frame the ray keeps hitting the tag; each one
				// only sets the same flag to true.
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
	
	IEnumerator ResetKinematic1()
	{		
		yield return new WaitForSeconds(5);	
		
		Constants.isGameSlow = false;
		Crane.GetComponent<Rigidbody>().isKinematic = false;
		StripText2.SetActive(false);	
		DriveControls.SetActive(true);
		Steering.SetActive(true);
	}
	
	IEnumerator ResetKinematic2()
	{		
		yield return new WaitForSeconds(5);	
		
		Constants.isGameSlow = false;
		Crane.GetComponent<Rigidbody>().isKinematic = false;
		DriveControls.SetActive(true);
		Steering.SetActive(true);
	}
	
	IEnumerator ResetKinematic3()
	{		
		yield return new WaitForSeconds(0.5f);	
		
		Constants.level5completionchecker=true;
	}
}
