/*
 * Aims a water nozzle from a joystick's local position. Stick y beyond ±0.3 tilts the nozzle about
 * x by 0.1 degree per frame, and stick x beyond ±0.3 turns the base about y at the same rate.
 */
using UnityEngine;

public class WaterShowerControls : MonoBehaviour {

	public JoyStick baseJS;
	public GameObject WaterShowerNozle;
	public GameObject WaterShowerBase;
	
	float value;
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

			if(baseJS.transform.localPosition.y > 0.3f)
			{
			
				// Tilting stops once the x angle passes 10 going up or 35 going down, which holds
				// the pitch at about 10 to 35 degrees when it starts in that range.
				if(WaterShowerNozle.transform.localEulerAngles.x > 10.0f)
				{
					WaterShowerNozle.transform.localEulerAngles += new Vector3(-0.1f,0,0);	
					Debug.Log("LocalEular Angles in up" + WaterShowerNozle.transform.localEulerAngles);
					
				}
			
			}
			else if(baseJS.transform.localPosition.y < -0.3f)
			{
				if(WaterShowerNozle.transform.localEulerAngles.x < 35.0f)
				{
					WaterShowerNozle.transform.localEulerAngles += new Vector3(0.1f,0,0);
					Debug.Log("LocalEular Angles in down" + WaterShowerNozle.transform.localEulerAngles);
				}
			}
			if(baseJS.transform.localPosition.x > 0.3f)
			{
				WaterShowerBase.transform.localEulerAngles += new Vector3(0,0.1f,0);
			}
			else if(baseJS.transform.localPosition.x < -0.3f)
			{
				WaterShowerBase.transform.localEulerAngles += new Vector3(0,-0.1f,0);	
			}
	}
}
