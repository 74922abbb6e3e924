/*
 * Swaps this object's sprite to the pressed image when a left click's ray from HudCamera hits this
 * object's own 3D collider, and swaps it back when the button is released.
 */
using UnityEngine;

public class AcceleratorPressScript : MonoBehaviour {

 public Camera HudCamera;
 public Sprite ButtonUnPressed;
 public Sprite ButttonPressed;
 
	void Start () {
	
	}
	

	void Update () {
	if (Input.GetMouseButtonDown(0))
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            Debug.Log("button hit "+hit.collider.name);
            if(hit.collider.transform== this.transform)
            {
               hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = ButttonPressed;
            }
        }
    }
	 // Release restores the unpressed sprite whether or not the press landed on this object.
	 if (Input.GetMouseButtonUp(0))
    {
         
             this.gameObject.GetComponent<SpriteRenderer>().sprite = ButtonUnPressed;
        
    }
	}
}
