/*
 * Gives a HUD button press feedback. When a click's raycast from the HUD camera hits this object's
 * own collider, it plays the click sound and shows the pressed sprite.
 */
using UnityEngine;

public class HUDBtnScript : MonoBehaviour
{
	public Camera HudCamera;
	public Sprite ButtonUnPressed;
	public Sprite ButttonPressed;
	public GameObject SoundManager;

	 

	void Start ()
	{
		 
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = HudCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				Debug.Log ("button hit " + hit.collider.name);
				if (hit.collider.transform == transform) {
					SoundManager.SendMessage ("Play_ButtonClick_Sound");
					hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = ButttonPressed;
				}
			}
		}
		// Any mouse release restores the unpressed sprite, whether or not the press was on this
		// button.
		if (Input.GetMouseButtonUp (0)) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = ButtonUnPressed;
		}
		 
	}
}
