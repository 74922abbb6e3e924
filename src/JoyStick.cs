/*
 * Drives an on-screen joystick knob. A press starts a drag, the knob follows the finger or mouse
 * across a plane facing the camera while staying within radius of its rest position, and it snaps
 * back on release. On Android and iPhone it follows only the touch that began on the knob's
 * collider, tracked by fingerId; on other platforms the mouse drives it. GetPosition gives the
 * knob's displacement divided by radius.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
    public GameObject cameraObject;
    /// <summary>
    /// The rest position is captured in Start; the knob is clamped around it and returns to it.
    /// </summary>
    private Vector3 oldPosition;
    private Camera _camera;

    /// <summary>
    /// These axis locks zero the knob's local x or local y after each drag step.
    /// </summary>
    public bool verticalMoveOnly = true;
    public bool horizontalMoveOnly;
    public float radius = 3.0f;
    private float dist;
    private Vector3 v3Offset;
    private Plane plane;
    private float distanceOffset;
    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// A value of -1 means no touch currently owns the knob.
    /// </summary>
    private float fingerId = -1;
    public bool joystickEnabled = true;

    void Start()
    {
        oldPosition = transform.position;
        _camera = cameraObject.GetComponent<Camera>();
    }

    void Update()
    {
        if (joystickEnabled)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Debug.Log("Touch Count Value is " + Input.touchCount);
                for (var i = 0; i < Input.touchCount; i++)
                {
                    Debug.Log("Coming inside the loop");
                    ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        // Only a touch that begins on this knob claims it; later Moved and Ended
                        // phases are matched by fingerId.
                        if (Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.transform == transform)
                        {
                            Debug.Log("Name of collider is " + hit.collider.name);
                            fingerId = Input.GetTouch(i).fingerId;
                            OnMouseDownEvent(Input.GetTouch(i).position);
                        }
                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Moved)
                    {
                        if (Input.GetTouch(i).fingerId == fingerId)
                        {
                            OnMouseDragEvent(Input.GetTouch(i).position);
                        }
                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                    {
                        if (Input.GetTouch(i).fingerId == fingerId)
                        {
                            OnMouseUpEvent(Input.GetTouch(i).position);
                            fingerId = -1;
                        }
                    }
                }
            }
            else
            {
                // The mouse path starts a drag from a press anywhere on screen, with no raycast
                // against the knob.
                ray = _camera.ScreenPointToRay(Input.mousePosition);
                if (Input.GetMouseButtonDown(0))
                {
                    OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
                if (Input.GetMouseButton(0))
                {
                    OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
                if (Input.GetMouseButtonUp(0))
                {
                    OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
            }
        }
    }

    public Vector3 GetPosition()
    {
        // With radius 3, a knob dragged 3 units straight up returns a y of 1; the clamp in
        // OnMouseDragEvent keeps the offset within radius before any axis lock.
        return (transform.position - oldPosition) / radius;
    }

    private void OnMouseDownEvent(Vector2 touch)
    {
        // The drag plane passes through the knob and faces along the camera's forward direction;
        // every drag step reuses it until the next press.
        plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
        Ray rayTemp = _camera.ScreenPointToRay(touch);

        var hitdist = 0.0f;
        plane.Raycast(rayTemp, out hitdist);
        // Keeping the offset between the knob and the grab point stops the knob from jumping to
        // the finger's exact position.
        v3Offset = transform.position - rayTemp.GetPoint(hitdist);
    }

    private void OnMouseDragEvent(Vector2 touch)
    {
        Ray rayTemp = _camera.ScreenPointToRay(touch);

        var hitdist = 0.0f;
        plane.Raycast(rayTemp, out hitdist);
        Vector3 targetPoint = rayTemp.GetPoint(hitdist);
        Vector3 destination = targetPoint + v3Offset;
        Vector3 distFromControlCenter = destination - oldPosition;
        // ClampMagnitude limits the offset to radius. With radius 3, a target 6 units right of
        // rest puts the knob 3 units right.
        transform.position = oldPosition + Vector3.ClampMagnitude(distFromControlCenter, radius);
        if (verticalMoveOnly)
        {
            transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
        }
        if (horizontalMoveOnly)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        }
    }

    private void OnMouseUpEvent(Vector2 touch)
    {
        // Release always snaps the knob back to rest, so GetPosition then returns a zero vector.
        transform.position = oldPosition;
    }
}
