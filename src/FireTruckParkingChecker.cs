/*
 * Detects when the fire truck reaches its parking spot and swaps driving for the water-cannon
 * controls. Start slows the game and hides the driving input until ObjectiveReset restores it
 * after 5 seconds. Each frame CheckRaycasting casts 15.5 units down from this object and reports
 * whether it hit an object tagged FireTruckParking. While it does, Update shows the water shower
 * and cannon controls, hides the parked marker and the drive controls, and disables the steering
 * rotation.
 */
using UnityEngine;
using System.Collections;

public class FireTruckParkingChecker : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	public GameObject TruckWaterShower;
	public GameObject TruckParked;
	public GameObject DriveControls;
	public GameObject FIretruckControls;
	public GameObject Steering;
	public GameObject FireTruck;
	public GameObject StripText1;

	
	void Start()
	{
		Constants.level4completionchecker = false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		StartCoroutine(ObjectiveReset());
	}
		
	// Update is called once per frame
	void Update () 
	{
		if(CheckRaycasting())
		{
			TruckWaterShower.SetActive(true);
			TruckParked.SetActive(false);
			FIretruckControls.SetActive(true);
			DriveControls.SetActive(false);
			Steering.GetComponent<Rotation>().enabled = false;
		}

	
	}
	
	public bool CheckRaycasting()
	{
		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		
		Debug.DrawRay(transform.position,fwd *15.5f, Color.green);
		if(Physics.Raycast(transform.position, fwd,out hit, 15.5f))
		{
			
			Debug.Log("ray hit object:"+hit.transform.name);
			if(hit.transform.tag == "FireTruckParking")
			{
				return true;
			}
			
		}

		return false;
	}
	
	IEnumerator ObjectiveReset ()
	{
		yield return new WaitForSeconds(5f);
		
		Constants.isGameSlow = false;
		StripText1.SetActive(false);
		DriveControls.SetActive(true);
		Steering.SetActive(true);

	}
}
