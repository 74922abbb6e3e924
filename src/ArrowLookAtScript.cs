using UnityEngine;

public class ArrowLookAtScript : MonoBehaviour {
	
	public GameObject[] Destination;
	public int i;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		// Uses the arrow's own y so the turn stays level; i must be a valid index into
		// Destination.
		transform.LookAt (new Vector3 (Destination [i].transform.position.x,transform.position.y,Destination[i].transform.position.z));
	}
}
