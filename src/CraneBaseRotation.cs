/*
 * Turns an object about its own y axis at 3 degrees per second while enable is set, positive when
 * rotate is true, and stops once the read-back y angle reaches max or min.
 */
using UnityEngine;

public class CraneBaseRotation : MonoBehaviour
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
	
		// eulerAngles.y reads back in the range 0 to 360, so max and min have to be given in that
		// range.
		if (objectToBeRotated.transform.localRotation.eulerAngles.y < max)
		{
			objectToBeRotated.transform.Rotate(0, value , 0);
		}
	}
	
	private void rotateNagetive()
	{		
		 value = -1 * (3 * Time.deltaTime);
			
		if (objectToBeRotated.transform.localRotation.eulerAngles.y > min)
		{
			objectToBeRotated.transform.Rotate(0, value, 0);
		}	
	}	
}
