/*
 * Runs a single parking stop. Start slows the game, hides the controls for 5 seconds through
 * ObjectiveReset, and shows the marker with the arrow on index 1. Each frame a 15.5-unit downward
 * raycast looks for the SUVParking1 tag. On a hit the SUV's rigidbody becomes kinematic, the
 * marker is hidden, and Constants.level2completionchecker is set after half a second.
 */
using UnityEngine;
using System.Collections;

public class DeathCarParkingLevel2 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public GameObject ParkingPoint1;
	public GameObject SUVCar;
	public GameObject StripText1;
	public GameObject DriveControls;
	public GameObject Steering;
	public GameObject Arrow;
	public AmbulanceArrowLookAt AmbulanceArrow;
	void Start () {

		Constants.level2completionchecker = false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		StartCoroutine(ObjectiveReset());
		ParkingPoint1.SetActive(true);
		Arrow.SetActive(true); AmbulanceArrow.i = 1;
	
	}
	int j;
	// Update is called once per frame
	void Update () 
	{

		Vector3 fwd = transform.TransformDirection(-Vector3.up);

		Debug.DrawRay(transform.position,fwd *15.5f, Color.green);
		if(Physics.Raycast(transform.position, fwd,out hit, 15.5f))
		{

			Debug.Log("ray hit object:"+hit.transform.name);
			if(hit.transform.tag == "SUVParking1")
			{

				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				ParkingPoint1.SetActive(false);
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
	IEnumerator ResetKinematic3 ()
	{
		yield return new WaitForSeconds(0.5f);

		Constants.level2completionchecker = true;
	}
}
