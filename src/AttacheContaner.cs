/*
 * Attaches a collider named "contriner-joint" to the magnet when they touch, much like
 * AttacheContainerCrane, then sets TowChecker.iscarattached so the tow-truck parking code can see
 * that the car is attached.
 */
using UnityEngine;

public class AttacheContaner : MonoBehaviour {

	public GameObject magnet;
	public TowTruckParking TowChecker;
	// Use this for initialization
	void Start () {
	



		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		for(int i =0;i<collision.contacts.Length;i++)
		{
		
			Debug.Log("Contacts"+i+" :"+collision.contacts[i].otherCollider.gameObject.name+"   second : "+collision.contacts[i].thisCollider.gameObject.name);
			
			if(collision.contacts[i].otherCollider.gameObject.name == "contriner-joint")
			{
				
				
				Destroy(collision.contacts[i].otherCollider.attachedRigidbody);
				collision.contacts[i].otherCollider.transform.localPosition = Vector3.zero;
				collision.contacts[i].otherCollider.gameObject.transform.SetParent(magnet.transform);
				// After reparenting, this local position is measured from the magnet and replaces
				// the earlier zeroing.
				collision.contacts[i].otherCollider.transform.localPosition = new Vector3(273.0f,-7.0f,-176.0f);
				
				TowChecker.iscarattached =true;
				break;
				
			}
			
			
			
		}
	}
}
