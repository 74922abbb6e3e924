using UnityEngine;

/// <summary>
/// Follow camera: each LateUpdate it eases toward distance behind and height above the target,
/// turning with the target's heading, and looks at the target.
/// </summary>
public class SmoothFollowOld : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate ()
	{
		if (target == null)
			return;

		float heading = Mathf.LerpAngle (transform.eulerAngles.y, target.eulerAngles.y, rotationDamping * Time.deltaTime);
		float currentHeight = Mathf.Lerp (transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);

		// Behind the target along the eased heading, at the eased height.
		Vector3 behind = target.position - Quaternion.Euler (0, heading, 0) * Vector3.forward * distance;
		transform.position = new Vector3 (behind.x, currentHeight, behind.z);
		transform.LookAt (target);
	}
}
