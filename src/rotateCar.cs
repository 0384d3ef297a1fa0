/*
 * Orbits its own transform around the object tagged "Truck", which is looked up again every frame.
 * A horizontal mouse drag turns it in steps about a vertical axis. With the button up, it keeps
 * drifting while facing the truck. A two-finger pinch zooms the main camera's field of view,
 * clamped to 30–60 degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotateCar : MonoBehaviour
{

    public Transform player_lookat;
    Camera maincamera;
    public float sensitivity = 1;
    Vector3 mouseReference;
    Vector3 mouseOffset;
    Vector3 rotation;
    Vector3 check_rot;
    UnityEngine.EventSystems.EventSystem EventSystems;
    public float perspectiveZoomSpeed = 0.1f;
    float time_to_rotate;

    // Use this for initialization
    void Start()
    {
        rotation = Vector3.zero;
        maincamera = Camera.main;
        player_lookat = GameObject.FindGameObjectWithTag("Truck").transform;
    }

    // Update is called once per frame
    void Update()
    {
        player_lookat = GameObject.FindGameObjectWithTag("Truck").transform;

        if (Input.touchCount == 2)
        {
            Pinch_to_zoom();
        }


        if (Input.GetMouseButtonDown(0))
        {
            mouseReference = Input.mousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            // While the pointer is over UI, the rest of Update is skipped, so there is no drag
            // turn and no idle drift.
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
            {
                return;
            }

            mouseOffset = (Input.mousePosition - mouseReference);
            time_to_rotate = 4;
            // Drags under 10 pixels keep the old reference, so small moves add up. Only the sign
            // of the axis matters to RotateAround: x = 25 turns 4 degrees one way, and x = -25
            // turns 4 degrees the other.
            if (mouseOffset.x > 10f || mouseOffset.x < -10)
            {
                rotation.y = mouseOffset.x * sensitivity;
                transform.RotateAround(player_lookat.position, rotation, time_to_rotate);
                mouseReference = Input.mousePosition;
            }
        }
        else
        {
            // After a drag, with dt 0.0167, the angle eases from 4 to about 3.93 in one frame and
            // on toward 0.05. The axis eases toward straight up.
            time_to_rotate = Mathf.Lerp(time_to_rotate, 0.05f, Time.deltaTime);
            rotation = Vector3.Lerp(rotation, new Vector3(0, 0.2f, 0), Time.deltaTime);
            transform.LookAt(player_lookat);

            transform.RotateAround(player_lookat.position, rotation, time_to_rotate);
        }

    }

    void Pinch_to_zoom()
    {
        Touch touchZero = Input.GetTouch(0);
        Touch touchOne = Input.GetTouch(1);

        Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
        Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
        float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
        float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

        // Positive when the fingers close in, which widens the view: a gap shrinking from 200 to
        // 180 adds 20 × 0.1 = 2 degrees.
        float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

        maincamera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

        maincamera.fieldOfView = Mathf.Clamp(maincamera.fieldOfView, 30f, 60f);
    }
}
