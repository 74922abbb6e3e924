using UnityEngine;

/// <summary>
/// HUD steering wheel: a press on its collider and a drag turn it about its z axis by the pointer's
/// turn around its centre, within maxAngle; on release it goes back to straight.
/// </summary>
public class Rotation : MonoBehaviour
{
	public Camera HudCamera;
	public float maxAngle = 90;
	// The wheel's turn in degrees, positive anticlockwise as seen through the HUD camera.
	public float angle;

	bool held;
	float lastPointerAngle;

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = HudCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit) && hit.collider.transform == transform) {
				held = true;
				lastPointerAngle = PointerAngle ();
			}
		}
		if (held && Input.GetMouseButton (0)) {
			float pointerAngle = PointerAngle ();
			angle = Mathf.Clamp (angle + Mathf.DeltaAngle (lastPointerAngle, pointerAngle), -maxAngle, maxAngle);
			lastPointerAngle = pointerAngle;
		}
		if (Input.GetMouseButtonUp (0)) {
			held = false;
			angle = 0;
		}
		transform.localEulerAngles = new Vector3 (0, 0, angle);
	}

	// The pointer's angle around the wheel's centre in the HUD camera's view, in degrees.
	float PointerAngle ()
	{
		Vector3 pointer = HudCamera.ScreenPointToRay (Input.mousePosition).origin;
		Vector3 offset = HudCamera.transform.InverseTransformDirection (pointer - transform.position);
		return Mathf.Atan2 (offset.y, offset.x) * Mathf.Rad2Deg;
	}
}
