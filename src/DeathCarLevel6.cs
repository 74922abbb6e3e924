/*
 * Runs a single-stop SUV parking objective that opens once Constants.ObjectivesAchieved is true.
 * Start hides the point and the arrow and locks the controls for 5 seconds. On the first frame the
 * flag reads true, the arrow is set to index 5, both are shown, and StripText2 is hidden 5 seconds
 * on. A downward 15.5-unit ray from this object that detects SUVParking1 freezes the car, hides
 * the point and sets Constants.level6completionchecker half a second later.
 */
using UnityEngine;
using System.Collections;

public class DeathCarLevel6 : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public GameObject ParkingPoint1;
	public GameObject SUVCar;
	
	public GameObject StripText1;
	public GameObject StripText2;
	
	public GameObject DriveControls;
	public GameObject Steering;
	
	public GameObject Arrow;
	
	public AmbulanceArrowLookAt AmbulanceArrow;
	
	int j;

	// Use this for initialization
	void Start () {
		Constants.level6completionchecker=false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		
		StartCoroutine(ObjectiveReset());
		
		ParkingPoint1.SetActive(false);
		Arrow.SetActive(false);
	}
	
	void Update () {
		
		// j moves to 1 inside, so this block runs on a single frame.
		if(Constants.ObjectivesAchieved && j == 0)
		{
			j++;
			Arrow.SetActive(true);
			ParkingPoint1.SetActive(true);
			AmbulanceArrow.i = 5;
			
			StartCoroutine(ResetKinematic1());
		}
		
		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		Debug.DrawRay(transform.position, fwd * 15.5f,Color.green);
		if (Physics.Raycast(transform.position, fwd, out hit, 15.5f))
		{
			Debug.Log("ray hit object:"+hit.transform.name);
		  	if(hit.transform.tag == "SUVParking1")
		  	{
				// Only the rigidbody is frozen; the controls and the slow flag are left as they
				// are.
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
	
	IEnumerator ResetKinematic1()
	{		
		yield return new WaitForSeconds(5);	
		
		
		StripText2.SetActive(false);	
	}
	
	IEnumerator ResetKinematic2()
	{		
		yield return new WaitForSeconds(5);	
		
		Constants.isGameSlow = false;
		SUVCar.GetComponent<Rigidbody>().isKinematic = false;
		DriveControls.SetActive(true);
		Steering.SetActive(true);
	}
	
	IEnumerator ResetKinematic3()
	{		
		yield return new WaitForSeconds(0.5f);	
		
		Constants.level6completionchecker=true;
	}
}
