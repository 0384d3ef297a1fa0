using UnityEngine;

public class barrier : MonoBehaviour
{
    public Animator barrieranim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnTriggerEnter(Collider col)
    {
        // Only colliders tagged Truck or TrafficCar lift the barrier.
        if(col.tag == "Truck" || col.tag == "TrafficCar")
        {
            barrieranim.SetBool("openbarrier",true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerExit(Collider col)
    {
        // Any tagged vehicle leaving lowers it, even if another is still inside.
        if(col.tag == "Truck" || col.tag == "TrafficCar")
        {
            barrieranim.SetBool("openbarrier",false);
        }
    }
}
