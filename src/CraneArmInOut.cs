/*
 * Slides a target object along its own z axis at 2 units per second while enable is set. It moves
 * forward when inOut is true and back otherwise, and stops once its local z passes max or min.
 */
using UnityEngine;

public class CraneArmInOut : MonoBehaviour
{
	public  bool inOut;
	public  bool enable;
	public float max;
	public float min;
	
	private float value;
	
	public  GameObject objectToBeTraslated;
	
	void Start()
	{		
		value = objectToBeTraslated.transform.localPosition.y;
	}
	
	void Update()
	{		
		if(enable)
		{
			value = objectToBeTraslated.transform.localPosition.y;
			
			if(inOut)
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
		value = 2 * Time.deltaTime;
	
		// The bound is checked before the step, so local z can end up one frame's step past max;
		// at 60 fps that step is about 0.033.
		if (objectToBeTraslated.transform.localPosition.z < max)
		{
			objectToBeTraslated.transform.Translate(0, 0, value);
		}
	}
	
	private void rotateNagetive()
	{		
		 value = -1 * (2 * Time.deltaTime);
			
		if (objectToBeTraslated.transform.localPosition.z > min)
		{
			objectToBeTraslated.transform.Translate(0, 0, value);
		}	
	}	
}
