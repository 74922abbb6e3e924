using UnityEngine;

public class AmbulanceArrowLookAt : MonoBehaviour {

	public GameObject[] Destination;
	public int i;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The target keeps the arrow's own height, so the arrow turns only around the vertical
		// axis.
		transform.LookAt (new Vector3 (Destination [i].transform.position.x,transform.position.y,Destination[i].transform.position.z));
	}

}
