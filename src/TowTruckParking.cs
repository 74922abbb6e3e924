using UnityEngine;
using System.Collections;

/// <summary>
/// Tow truck level: once the truck stands over the TowTruckParking spot with a container attached,
/// the truck is frozen and the level is flagged complete half a second later.
/// </summary>
public class TowTruckParking : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	// Set by AttacheContaner when the magnet takes the container.
	public bool iscarattached;
	
	public GameObject TowTruck;
	
	public GameObject StripText1;
	
	public GameObject DriveControls;
	public GameObject Steering;

	// Use this for initialization
	void Start () {
		Constants.level3completionchecker=false;
		Constants.isGameSlow = true;
		DriveControls.SetActive(false);
		Steering.SetActive(false);
		
		StartCoroutine(ObjectiveReset());
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		Debug.DrawRay(transform.position, fwd * 15.5f,Color.green);
		if (Physics.Raycast(transform.position, fwd, out hit, 15.5f))
		{
			Debug.Log("ray hit object:"+hit.transform.name);
		  	if(hit.transform.tag == "TowTruckParking" && iscarattached)
		  	{
				Constants.isGameSlow = true;
				DriveControls.SetActive(false);
				Steering.SetActive(false);
				TowTruck.GetComponent<Rigidbody>().isKinematic = true;
				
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
	
	IEnumerator ResetKinematic3()
	{		
		yield return new WaitForSeconds(0.5f);	
		
		Constants.level3completionchecker=true;
	}
}
