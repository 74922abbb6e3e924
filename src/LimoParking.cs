/*
 * Runs a three-stop limo parking sequence by casting a ray down from this object each frame and
 * reacting to the tag it hits. The first two stops each hide their marker and show the next one,
 * freeze the limo's Rigidbody as kinematic and turn off the driving controls. A coroutine undoes
 * that after a delay and hides the matching strip text. The third stop hides all markers and later
 * sets Constants.level8completionchecker. Constants.isGameSlow is true during each pause, and
 * AmbulanceArrow.i is set to the index of the current target.
 */
using System.Collections;
using UnityEngine;

public class LimoParking : MonoBehaviour
{

    Ray ray;
    RaycastHit hit;

    public GameObject ParkingPoint1, ParkingPoint2, ParkingPoint3;
    public GameObject LimoCar;
    public GameObject StripText1, StripText2, StripText3;
    public GameObject DriveControls, Steering;

    public AmbulanceArrowLookAt AmbulanceArrow;



	// Use this for initialization
	void Start ()
    {
        // Start shows only the first marker and keeps the controls hidden for a five-second intro
        // that ObjectiveReset ends.
        AmbulanceArrow.i = 0;
        Constants.level8completionchecker = false;
        Constants.isGameSlow = true;
        DriveControls.SetActive(false);
        Steering.SetActive(false);
        StartCoroutine(ObjectiveReset());
        
        ParkingPoint1.SetActive(true);
        ParkingPoint2.SetActive(false);
        ParkingPoint3.SetActive(false);

        
		
	}

    

	// Update is called once per frame
	void Update ()
    {
        // The ray points along the object's local down axis and reaches 15.5 units; DrawRay only
        // shows it in the Scene view.
        Vector3 forward = transform.TransformDirection(-Vector3.up) * 15.5f;
        Debug.DrawRay(transform.position, forward, Color.green);
        if (Physics.Raycast(transform.position, transform.TransformDirection(-Vector3.up), out hit, 15.5f))
        {
            Debug.Log("ray hit object tag is:" + hit.transform.tag);
            // The three tag checks are separate ifs, so each stop acts only while the ray is over
            // that tag.
            if(hit.transform.tag == "LimoParking1")
            {
                AmbulanceArrow.i = 1;
                ParkingPoint1.SetActive(false);
                ParkingPoint2.SetActive(true);
                ParkingPoint3.SetActive(false);
                DriveControls.SetActive(false);
                Steering.SetActive(false);
                Constants.isGameSlow = true;
                // Kinematic stops physics from moving the limo until ResetKinematic1 clears it
                // five seconds later.
                LimoCar.GetComponent<Rigidbody>().isKinematic = true;
                StartCoroutine(ResetKinematic1());
            }
            if (hit.transform.tag == "LimoParking2")
            {
                AmbulanceArrow.i = 2;
                ParkingPoint1.SetActive(false);
                ParkingPoint2.SetActive(false);
                ParkingPoint3.SetActive(true);
                Constants.isGameSlow = true;
                DriveControls.SetActive(false);
                Steering.SetActive(false);
                LimoCar.GetComponent<Rigidbody>().isKinematic = true;
                StartCoroutine(ResetKinematic2());
            }
            // The last stop leaves DriveControls and Steering as they are and only waits before
            // setting the completion flag.
            if (hit.transform.tag == "LimoParking3")
            {
                ParkingPoint1.SetActive(false);
                ParkingPoint2.SetActive(false);
                ParkingPoint3.SetActive(false);
                Constants.isGameSlow = true;
                LimoCar.GetComponent<Rigidbody>().isKinematic = true;
                StartCoroutine(ResetKinematic3());
            }
        }
		
	}

    IEnumerator ObjectiveReset()

    {
        yield return new WaitForSeconds(5f);
        Constants.isGameSlow = false;
        StripText1.SetActive(false);
        DriveControls.SetActive(true);
        Steering.SetActive(true);

    }

    IEnumerator ResetKinematic1()

    {
        yield return new WaitForSeconds(5f);
        Constants.isGameSlow = false;
        LimoCar.GetComponent<Rigidbody>().isKinematic = false;
        StripText2.SetActive(false);
        DriveControls.SetActive(true);
        Steering.SetActive(true);
    }

    IEnumerator ResetKinematic2()

    {
        yield return new WaitForSeconds(5f);
        Constants.isGameSlow = false;
        LimoCar.GetComponent<Rigidbody>().isKinematic = false;
        StripText3.SetActive(false);
        DriveControls.SetActive(true);
        Steering.SetActive(true);
    }

    IEnumerator ResetKinematic3()

    {
        // Half a second here, against five seconds for the earlier stops.
        yield return new WaitForSeconds(0.5f);
        Constants.level8completionchecker = true;
    }
}
