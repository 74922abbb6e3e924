/*
 * Runs a single-stop parking objective. Start slows the game and hides the controls, which
 * ObjectiveReset restores 5 seconds later, and the marker and arrow stay hidden. When
 * Constants.ObjectivesAchieved becomes true, Update shows the marker and arrow one time, points
 * AmbulanceArrow at index 7, and hides the second caption after 5 seconds. A downward raycast each
 * frame then finds the marker, freezes the SUV and sets Constants.level8completionchecker half a
 * second later.
 */
using UnityEngine;
using System.Collections;

public class DeathCarLevel8 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public GameObject ParkingPoint1;
	public GameObject SUVCar;
	public GameObject StripText1;
	public GameObject StripText2;
	public GameObject DriveControls;
	public GameObject Steering;
	public GameObject Arrow;
	public AmbulanceArrowLookAt AmbulanceArrow;
	/// <summary>
	/// Zero until the objectives flag is first seen, then 1, so the reveal block runs once.
	/// </summary>
	int j;
	void Start () {

		Constants.level8completionchecker = false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		StartCoroutine(ObjectiveReset());
		ParkingPoint1.SetActive(false);
		Arrow.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(Constants.ObjectivesAchieved)
		if(j == 0)
		{
			j++;
			Arrow.SetActive(true);
			ParkingPoint1.SetActive(true);
			AmbulanceArrow.i = 7;
			StartCoroutine(ResetKinematic1());
			
		}
		
		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		
		Debug.DrawRay(transform.position,fwd *15.5f, Color.green);
		if(Physics.Raycast(transform.position, fwd,out hit, 15.5f))
		{
			
			Debug.Log("ray hit object:"+hit.transform.name);
			if(hit.transform.tag == "SUVParking1")
			{
				Constants.isGameSlow = true;
				ParkingPoint1.SetActive(false);
				 DriveControls.SetActive(false);
				Steering.SetActive(false);
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				StartCoroutine(ResetKinematic3());
				
			}
		}
		
	}
	
	IEnumerator ObjectiveReset ()
	{
		yield return new WaitForSeconds(5f);
		Constants.isGameSlow = false;
		StripText1.SetActive(false);
		DriveControls.SetActive(true);
		Steering.SetActive(true);
		
	}
	IEnumerator ResetKinematic1 ()
	{
		yield return new WaitForSeconds(5f);
		StripText2.SetActive(false);
	}
	IEnumerator ResetKinematic2 ()
	{
		yield return new WaitForSeconds(5f);
		Constants.isGameSlow = false;
		SUVCar.GetComponent<Rigidbody>().isKinematic = false;
		
		DriveControls.SetActive(true);
		Steering.SetActive(true);
	}
	IEnumerator ResetKinematic3 ()
	{
		yield return new WaitForSeconds(0.5f);
		
		Constants.level8completionchecker = true;
	}
}
