/*
 * Drives a two-stop parking objective for an SUV. Start locks the controls for 5 seconds, and once
 * Constants.ObjectivesAchieved becomes true the first parking point and the arrow appear. A
 * downward ray from this object detects the parking tags. SUVParking1 freezes the car for 5
 * seconds, shows the second point and retargets the arrow to it. SUVParking2 freezes the car and
 * sets Constants.level10completionchecker half a second later.
 */
using UnityEngine;
using System.Collections;

public class DeathCarLevel10 : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public GameObject ParkingPoint1;
	public GameObject ParkingPoint2;
	public GameObject SUVCar;
	
	public GameObject StripText1;
	public GameObject StripText2;
	public GameObject StripText3;
	
	public GameObject DriveControls;
	public GameObject Steering;
	
	public GameObject Arrow;
	
	public AmbulanceArrowLookAt AmbulanceArrow;
	
	/// <summary>
	/// Stays zero until the first point is revealed; the j == 0 test keeps that reveal to a single
	/// frame even though ObjectivesAchieved stays true.
	/// </summary>
	int j;

	// Use this for initialization
	void Start () {
		Constants.level10completionchecker=false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		
		StartCoroutine(ObjectiveReset());
		
		ParkingPoint1.SetActive(false);
		Arrow.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Constants.ObjectivesAchieved && j == 0)
		{
			j++;
			Arrow.SetActive(true);
			ParkingPoint1.SetActive(true);
			AmbulanceArrow.i = 9;
			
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
				
				ParkingPoint2.SetActive(true);
				
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				
				// Slot 9 is the index given to AmbulanceArrow.i above, so the arrow now points at
				// the second parking point.
				AmbulanceArrow.Destination[9] = ParkingPoint2;
				
				StartCoroutine(ResetKinematic2());
		  	}
			if(hit.transform.tag == "SUVParking2")
		  	{
				Constants.isGameSlow = true;
				ParkingPoint2.SetActive(false);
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
		// Unfreezing after 5 seconds lets the player drive on to the second point.
		SUVCar.GetComponent<Rigidbody>().isKinematic = false;
		DriveControls.SetActive(true);
		Steering.SetActive(true);
		StripText3.SetActive(false);
	}
	
	IEnumerator ResetKinematic4()
	{		
		yield return new WaitForSeconds(0.5f);	
		
		Constants.level10completionchecker=true;
	}
}
