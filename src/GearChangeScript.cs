/*
 * Toggles a forward/reverse gear button on the HUD. A tap on the collider tagged GearButton flips
 * the gear, swaps the sprite and sets Direction to 1 for forward or -1 for reverse.
 */
using UnityEngine;

public class GearChangeScript : MonoBehaviour
{
	public Sprite GearImage1;
	public Sprite GearImage2;
	public Camera HudCamera;
	 
	bool forward = true;
    public int Direction;

	void Start ()
	{
        Direction = 1;
		gameObject.GetComponent<SpriteRenderer> ().sprite = GearImage1;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = HudCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
                // Taps are ignored after game over or level completion, so the gear stays as it
                // was.
                if (hit.transform.tag == "GearButton" && Constants.isGameOver == false && Constants.IsLevelCompleted == false)
                {
					forward = !forward;
					if (forward == true) {
						gameObject.GetComponent<SpriteRenderer> ().sprite = GearImage1;
						Direction = 1;
					}
					else
                    {
						gameObject.GetComponent<SpriteRenderer> ().sprite = GearImage2;
						Direction = -1;
					}
				}
            }
		}
	}
}
