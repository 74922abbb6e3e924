/*
 * Tilts a boom while enable is set, in the direction given by rotate, which other code writes each
 * frame. Start first snaps the tilt to 358 degrees, so it begins inside the 340 to 359 band that
 * the two step methods keep it in.
 */
using UnityEngine;

/// <summary>
/// Tilts the boom about local x at 3 degrees per second; max and min are not read, the limits are
/// the literal angles 340 and 359.
/// </summary>
public class CraneArmRotation : MonoBehaviour
{
	public bool rotate;
	public bool enable;
	public float max;
	public float min;
	
	private float value;
	
	public GameObject objectToBeRotated;
	
	void Start()
	{		
		value = objectToBeRotated.transform.localPosition.y;
		objectToBeRotated.transform.localEulerAngles = new Vector3(358, objectToBeRotated.transform.localEulerAngles.y, objectToBeRotated.transform.localEulerAngles.z);
	}
	
	void Update()
	{		
		if(enable)
		{
			value = objectToBeRotated.transform.localPosition.y;
			
			if(rotate)
			{
				rotatePositive();
			}
			else
			{
				rotateNagetive();
			}
		}
	}
			
	private void rotatePositive()
	{		
		value = 3 * Time.deltaTime;
	
		Debug.Log("rotatePositive()--> eulerAngles y:"+objectToBeRotated.transform.localEulerAngles.x);
		
		// localEulerAngles.x reads back in the range 0 to 360, so the band is tested in that
		// range; going from 358 down to 340 takes 6 seconds at 3 degrees per second.
		if (objectToBeRotated.transform.localEulerAngles.x < 359)
		{
			objectToBeRotated.transform.localEulerAngles = objectToBeRotated.transform.localEulerAngles + new Vector3(value, 0 ,0);
		}
	}
	
	private void rotateNagetive()
	{		
		 value = -1 * (3 * Time.deltaTime);
		
		Debug.Log("rotateNagetive()--> eulerAngles y:"+objectToBeRotated.transform.localEulerAngles.x);
			
		if (objectToBeRotated.transform.localEulerAngles.x > 340)
		{
			objectToBeRotated.transform.localEulerAngles = objectToBeRotated.transform.localEulerAngles + new Vector3(value, 0 ,0);
		}	
	}	
}
