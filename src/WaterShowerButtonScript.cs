/*
 * A touch on this object's collider shows the water shower particle, and a touch on any other
 * collider hides it. While the shower shows and CheckRaycasting sees the Explosion object, each
 * frame lowers every fire animator's size growth until it drops below -1, which marks level four
 * complete.
 */
using UnityEngine;

public class WaterShowerButtonScript : MonoBehaviour {


	public Camera HUDCamera;
	Ray ray;
	RaycastHit hit;
	public GameObject WaterShowerParticle;
	public GameObject Nozle;
	public GameObject RaycastPosition;
	
	public ParticleAnimator[] fireAnimator=new ParticleAnimator[8];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CheckRaycasting()==true && WaterShowerParticle.activeSelf==true)
		{
			
			foreach(ParticleAnimator Animator in fireAnimator)
			{
				
				if(Animator.sizeGrow>=-1)
				{
					// At 0.002 per frame, a value starting at 0 passes -1 after about 500 frames
					// on target.
					Animator.sizeGrow-=0.002f;
				}
				else
				{
					Debug.Log("Game is Over Successfully ");
					Constants.level4completionchecker=true;
				}	
			}
		}
		
		for(int i=0;i<Input.touchCount;i++)
		{
			Debug.Log("Coming inside the loop");
			ray=HUDCamera.ScreenPointToRay(Input.GetTouch(i).position);
			if(Input.GetTouch(i).phase==TouchPhase.Began)
			{

				if(Physics.Raycast(ray,out hit))
				{

					if(hit.collider!=null)
					{

						if(hit.collider.transform== this.transform)
						{
							WaterShowerParticle.SetActive(true);
						}
						else
						{
							WaterShowerParticle.SetActive(false);	
						}
					}
					
				
				}
		
				
		    }
		}
	}
	
	public bool CheckRaycasting()
	{
		bool onTarget = false;
		Vector3 fwd = RaycastPosition.transform.TransformDirection (Vector3.forward);
		Debug.DrawRay (RaycastPosition.transform.position, fwd * 15.5f, Color.green);
		
		// Only objects within 15.5 units along the forward direction count, and the hit field is
		// shared with the touch ray in Update.
		if (Physics.Raycast (RaycastPosition.transform.position, fwd, out hit, 15.5f)) 
		{
				Debug.Log("ray hit object:" + hit.transform.name);
				if(hit.transform.name=="Explosion")
				{
				
					onTarget = true;
				}	
		}

		return onTarget;
	}
}
