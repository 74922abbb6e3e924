using UnityEngine;
using System.Collections;

public class DeathCarLevel9 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public GameObject ParkingPoint1;
	public GameObject ParkingPoint2;
	public GameObject ParkingPoint3;
	public GameObject SUVCar;
	public GameObject StripText1;
	public GameObject StripText2;
	public GameObject StripText3;
	public GameObject StripText4;
	public GameObject DriveControls;
	public GameObject Steering;
	public GameObject Arrow;
	public AmbulanceArrowLookAt AmbulanceArrow;
	void Start () {
		
		Constants.level9completionchecker = false;

		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		StartCoroutine(ObjectiveReset());
		ParkingPoint1.SetActive(false);
		Arrow.SetActive(false);
		

	}
	/// <summary>
	/// Set to 1 on the first frame the objectives flag is true, so the reveal runs once.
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
			ParkingPoint1.SetActive(true);
			AmbulanceArrow.i = 8;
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
				ParkingPoint2.SetActive(true);
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				// Reuses slot 8 instead of taking a new index: the arrow's index stays 8 and only
				// the object it points at changes.
				AmbulanceArrow.Destination[8] = ParkingPoint2;
				StartCoroutine(ResetKinematic2());

				
			}
			if(hit.transform.tag == "SUVParking2")
			{
				Constants.isGameSlow = true;
				ParkingPoint2.SetActive(false);
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				ParkingPoint3.SetActive(true);
				AmbulanceArrow.Destination[8] = ParkingPoint3;
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				StartCoroutine(ResetKinematic3());
				
				
			}
			if(hit.transform.tag == "SUVParking3")
			{
				Constants.isGameSlow = true;
				ParkingPoint3.SetActive(false);
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				// Here the controls stay hidden and the body stays kinematic; only the completion
				// flag follows, after 0.5 seconds.
				StartCoroutine(ResetKinematic4());
				
				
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
		StripText3.SetActive(false);

	}
	IEnumerator ResetKinematic3 ()
	{
		yield return new WaitForSeconds(5f);
		Constants.isGameSlow = false;
		SUVCar.GetComponent<Rigidbody>().isKinematic = false;
		DriveControls.SetActive(true);
		Steering.SetActive(true);
		StripText4.SetActive(false);
		
	}
	IEnumerator ResetKinematic4 ()
	{
		yield return new WaitForSeconds(0.5f);
		
		Constants.level9completionchecker = true;
	}
}
