/*
 * Runs a two-stop parking objective for the SUV, with state shared through static Constants flags
 * and the AmbulanceArrowLookAt index and destination slot. Start slows the game, hides the
 * controls and shows the first marker, and ObjectiveReset restores driving after 5 seconds. Each
 * frame a downward raycast finds the marker below: the first freezes the SUV until ResetKinematic1
 * frees it, and the second sets Constants.level7completionchecker half a second later. Once
 * Constants.ObjectivesAchieved is true, Update retargets the arrow to the second marker one time.
 */
using UnityEngine;
using System.Collections;

public class DeathCarLevel7 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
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
		void Start () {
	
		Constants.level7completionchecker = false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		StartCoroutine(ObjectiveReset());
		ParkingPoint1.SetActive(true);
		Arrow.SetActive(true);
		// Selects slot 6 of the arrow's destinations; Update later puts ParkingPoint2 in that same
		// slot, so the index stays 6 for both stops.
		AmbulanceArrow.i = 6;
		j = 0;

	}
	/// <summary>
	/// Zero until the objectives flag is first seen, then 1, so the switch to the second marker
	/// runs once.
	/// </summary>
	int j;
	// Update is called once per frame
	void Update () 
	{
		if(Constants.ObjectivesAchieved)
		if(j == 0)
		{
			j++;
			Arrow.SetActive(true);
			ParkingPoint2.SetActive(true);
			AmbulanceArrow.Destination[6] = ParkingPoint2;
			AmbulanceArrow.i = 6;
			Constants.isGameSlow = true;
			DriveControls.SetActive(false);
			Steering.SetActive(false);
			StartCoroutine(ResetKinematic2());
		}

		// The local down axis in world space; the ray reaches 15.5 units along it, and the debug
		// ray is drawn to the same length.
		Vector3 fwd = transform.TransformDirection(-Vector3.up);

		Debug.DrawRay(transform.position,fwd *15.5f, Color.green);
		if(Physics.Raycast(transform.position, fwd,out hit, 15.5f))
		{
			
			Debug.Log("ray hit object:"+hit.transform.name);
			if(hit.transform.tag == "SUVParking1")
			{
				
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				ParkingPoint1.SetActive(false);
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				StripText2.SetActive(true);
				Arrow.SetActive(false);
				StartCoroutine(ResetKinematic1());

			}
			if(hit.transform.tag == "SUVParking2")
			{
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				ParkingPoint2.SetActive(false);
				Arrow.SetActive(false);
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
		Constants.isGameSlow = false;
		SUVCar.GetComponent<Rigidbody>().isKinematic = false;
		StripText2.SetActive(false);
		DriveControls.SetActive(true);
		Steering.SetActive(true);
	}
	IEnumerator ResetKinematic2 ()
	{
		yield return new WaitForSeconds(5f);
		Constants.isGameSlow = false;
		SUVCar.GetComponent<Rigidbody>().isKinematic = false;
		StripText3.SetActive(false);
		DriveControls.SetActive(true);
		Steering.SetActive(true);

	}
	IEnumerator ResetKinematic3 ()
	{
		yield return new WaitForSeconds(0.5f);

		Constants.level7completionchecker = true;
	}
}
