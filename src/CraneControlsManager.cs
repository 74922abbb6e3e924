/*
 * Maps two on-screen joystick knobs to the three crane motions each frame, reading each knob's
 * local position against a dead zone of 0.3. The in-out stick's y drives extension, the base
 * stick's y tilts the arm, and the base stick's x turns the base.
 */
using UnityEngine;

public class CraneControlsManager : MonoBehaviour {
	
	public JoyStick baseJS;
	public JoyStick inOUtJS;
	
	public CraneBaseRotation baseRotation;
	public CraneArmRotation craneArmRotation;
	public CraneArmInOut craneInOut;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(inOUtJS.transform.localPosition.y > 0.3f)
		{			
			craneInOut.inOut = true;
			craneInOut.enable = true;
		}
		else if(inOUtJS.transform.localPosition.y < -0.3f)
		{			
			craneInOut.inOut = false;
			craneInOut.enable = true;
		}
		else
		{
			craneInOut.enable = false;
		}
		
		
		
		if(baseJS.transform.localPosition.y > 0.3f)
		{
			craneArmRotation.rotate = false;
			craneArmRotation.enable = true;
		}
		else if(baseJS.transform.localPosition.y < -0.3f)
		{
			craneArmRotation.rotate = true;
			craneArmRotation.enable = true;
		}
		else
		{
			// Because enable is rewritten every frame, a motion stops as soon as its knob returns
			// inside the dead zone.
			craneArmRotation.enable = false;
		}
		
		
		if(baseJS.transform.localPosition.x > 0.3f)
		{
			baseRotation.rotate = true;
			baseRotation.enable = true;
		}
		else if(baseJS.transform.localPosition.x < -0.3f)
		{
			baseRotation.rotate = false;
			baseRotation.enable = true;
		}
		else
		{
			baseRotation.enable = false;
		}
	}
}
