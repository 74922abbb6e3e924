/*
 * Defines a component whose Start and Update do nothing.
 */
using UnityEngine;

public class HUDCameraScript : MonoBehaviour
{
	 


	void Start ()
	{
		 
	}

	void Update ()
	{
		 
	}
}
