/*
 * A left click casts a ray from the HUD camera through the cursor, and the tag of the collider hit
 * picks the control scheme before the GamePlay scene loads.
 */
using UnityEngine;

public class controlselectionscript : MonoBehaviour {

	public GameObject LoadingScreen;
	public Camera HUDCamera;
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown (0)) 
		{
			RaycastHit hit;
			Ray ray=HUDCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				Debug.Log("button hit "+hit.collider.name);
				// Hits on colliders with any other tag do nothing.
				switch(hit.collider.tag)
				{
					case "steeringcontrol":
						Constants.isaccelerometeractive=false;
						LoadingScreen.SetActive(true);
						Application.LoadLevel("GamePlay");
						break;
					case "accelerationcontrol":
						Constants.isaccelerometeractive=true;
						LoadingScreen.SetActive(true);
						Application.LoadLevel("GamePlay");
						break;
				}
			}
				
		}
	}
}
