/*
 * Runs a single-stop SUV parking objective gated on Constants.ObjectiveLevel5Achieved. Start shows
 * the arrow at index 4 but keeps the parking point hidden, and locks the controls for 5 seconds.
 * When the flag first reads true, the point appears and arrow slot 4 is pointed at it. Parking on
 * SUVParking1 freezes the car and locks the controls, and Constants.level5completionchecker is set
 * half a second later.
 */
using UnityEngine;
using System.Collections;

public class DeathCarLevel5 : MonoBehaviour {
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
		Constants.level5completionchecker=false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		
		StartCoroutine(ObjectiveReset());
		
		ParkingPoint1.SetActive(false);
		Arrow.SetActive(true);
		AmbulanceArrow.i = 4;
	}
	
	// Update is called once per frame
	void Update () {
		
		// j keeps this block to the first frame the flag is true.
		if(Constants.ObjectiveLevel5Achieved && j == 0)
		{
			j++;
			Arrow.SetActive(true);
			ParkingPoint1.SetActive(true);
			// Writing slot 4, the index chosen in Start, swaps the arrow's target in place without
			// changing AmbulanceArrow.i.
			AmbulanceArrow.Destination[4] = ParkingPoint1;
			
			StartCoroutine(ResetKinematic1());
		}
		
		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		Debug.DrawRay(transform.position, fwd * 15.5f,Color.green);
		if (Physics.Raycast(transform.position, fwd, out hit, 15.5f))
		{
			Debug.Log("ray hit object:"+hit.transform.name);
		  	if(hit.transform.tag == "SUVParking1")
		  	{
				Constants.isGameSlow = true;
				ParkingPoint1.SetActive(false);
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				
				StartCoroutine(ResetKinematic4());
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
	
	IEnumerator ResetKinematic4()
	{		
		yield return new WaitForSeconds(0.5f);	
		
		Constants.level5completionchecker=true;
	}
}
