/*
 * Opens the bus stop when it loads: it shows the stop camera, plays "Open" on each door animator
 * and switches on the Timeline child that matches the shared static PlayerScript.countertruck.
 * CloseDoor later closes the doors, then after three seconds lowers the truck's drag, clears
 * BusStop and hides the camera.
 */
using UnityEngine;

public class Bus_Station_Controller : MonoBehaviour
{
    public GameObject busStopCam;
    public static Bus_Station_Controller instance;
    public GameObject DummyBus;
    public GameObject dummyPlayers;
    public Animator[] Doors;

    void Awake()
    {
        DummyBus.transform.GetChild(0).gameObject.SetActive(true);
        dummyPlayers = DummyBus.transform.GetChild(0).gameObject;
        // The dummy passenger group's child at index mainmenu.currentTruck is shown.
        dummyPlayers.transform.GetChild(mainmenu.currentTruck).gameObject.SetActive(true);
        instance = this;
    }
    void Start()
    {
        PlayerScript.countertruck++;
        busStopCam.SetActive(true);
        foreach (Animator anim in Doors)
        {
            anim.Play("Open");

            // After the increment, count 2 turns on Timeline child 1, 3 turns on child 2 and 4
            // turns on child 3. Count 1 turns on child 0 only while droppassenger is false.
            if(PlayerScript.countertruck == 3)
            {
                PlayerScript.instance.Timeline.transform.GetChild(2).gameObject.SetActive(true);
            }

            if (PlayerScript.countertruck == 4)
            {
                PlayerScript.instance.Timeline.transform.GetChild(3).gameObject.SetActive(true);
            }

            if (!PlayerScript.droppassenger && PlayerScript.countertruck < 2)
            {
                PlayerScript.instance.Timeline.transform.GetChild(0).gameObject.SetActive(true);
            }

            if(PlayerScript.countertruck == 2)
            {
                PlayerScript.instance.Timeline.transform.GetChild(1).gameObject.SetActive(true);
            }

            PlayerScript.BusStop = false;
           
            print(PlayerScript.countertruck);
        }
    }

    public void CloseDoor()
    {
        Invoke("DoorCamera", 3);
        Invoke("closecam", 3);
        foreach (Animator anim in Doors)
        {
            anim.Play("Close");
        }
        // The six-second destroy comes after both three-second Invoke calls, so they run first.
        Destroy(this.gameObject, 3 + 3);
    }

    public void DoorCamera()
    {
        print("dooes");
        // Uses the first object tagged "Truck"; it needs RCC_CarControllerV3 and a Rigidbody.
        GameObject.FindGameObjectWithTag("Truck").GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 0.01f;
        PlayerScript.BusStop = false;
    }

    public void closecam()
    {
        busStopCam.SetActive(false);
    }
    
}
