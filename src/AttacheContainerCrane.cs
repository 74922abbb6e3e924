/*
 * When this object touches a collider named "contriner-joint", that joint's Rigidbody is removed
 * and the joint is parented under the magnet at zero local offset, so it hangs from the magnet.
 */
using UnityEngine;

public class AttacheContainerCrane : MonoBehaviour {

	public GameObject magnet;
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
				// Without its Rigidbody the joint no longer moves on its own physics; only the
				// first matching contact is handled.
				Destroy(collision.contacts[i].otherCollider.attachedRigidbody);
				collision.contacts[i].otherCollider.transform.localPosition = Vector3.zero;
							  collision.contacts[i].otherCollider.gameObject.transform.SetParent(magnet.transform);
								  collision.contacts[i].otherCollider.transform.localPosition = Vector3.zero;
			 break;
				 
			}
			
		
		
		}
	}
}
