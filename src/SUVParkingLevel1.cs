/*
 * Runs level 1's parking objective on the round's shared state. Start slows the game and hides the
 * drive controls, steering, spot and arrow, and after five seconds hides the first strip text and
 * gives the controls back. Once Constants.ObjectivesAchieved turns true, Update shows the arrow
 * and spot. From then on, a downward ray that finds a collider tagged SUVParking1 freezes the car
 * and, half a second later, sets Constants.level1completionchecker.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Level 1 script: arrow and spot stay hidden until ObjectivesAchieved, then parking over
/// SUVParking1 sets the level 1 flag.
/// </summary>
public class SUVParkingLevel1 : MonoBehaviour {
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
	
	/// <summary>
	/// Goes from 0 to 1 the first frame ObjectivesAchieved is seen and stays there, so the arrow
	/// and spot are shown only once.
	/// </summary>
	int j;

	// Use this for initialization
	void Start () {
		Constants.level1completionchecker=false;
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
			// Index 0 is this level's destination in the arrow list.
			AmbulanceArrow.i = 0;
			
			StartCoroutine(ResetKinematic1());
		}
		
		// Down in this object's own axes, so the 15.5-unit ray tilts with it, and only the nearest
		// collider it meets is tested for the tag.
		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		Debug.DrawRay(transform.position, fwd * 15.5f,Color.green);
		if (Physics.Raycast(transform.position, fwd, out hit, 15.5f))
		{
			Debug.Log("ray hit object:"+hit.transform.name);
		  	if(hit.transform.tag == "SUVParking1")
		  	{
				Arrow.SetActive(false);
				Constants.isGameSlow = true;
				ParkingPoint1.SetActive(false);
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				SUVCar.GetComponent<Rigidbody>().isKinematic = true;
				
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
	
	IEnumerator ResetKinematic3()
	{		
		yield return new WaitForSeconds(0.5f);	
		
		Constants.level1completionchecker=true;
	}
}
