using UnityEngine;
using UnityEngine.Events;

namespace SWS
{
    //this component is added to an object to detect collisions
    //any kind of method can be invoked [e.g. move a waypoint starting object]
    public class EventCollisionTrigger : MonoBehaviour
    {
        //the event to be invoked when collision is triggered
        public UnityEvent myEvent;

        //toggle different options to detect collisions
        public bool onTrigger = true;
        /// <summary>
        /// With both flags on, a trigger enter and a collision enter each fire the event.
        /// </summary>
        public bool onCollision = true;

        void OnTriggerEnter(Collider other)
        {
            if (!onTrigger)
                return;

            myEvent.Invoke();
        }
        
        void OnCollisionEnter(Collision other)
        {
            if (!onCollision)
                return;

            myEvent.Invoke();
        }


        //apply physics explosion force to collider near impact point
        public void ApplyForce(int power)
        {
            Vector3 hitPoint = transform.position;
            // The sphere is centred on this object and can include its own collider.
            float explosionRadius = 5;
            //add force to all colliders within reach
            Collider[] colliders = Physics.OverlapSphere(hitPoint, explosionRadius);
            foreach (Collider exCol in colliders)
            {
                //stop navMove
                navMove navM = exCol.GetComponent<navMove>();
                // Objects with navMove must also have a NavMeshAgent. Disabling it and making the
                // collider solid lets the force move them.
                if (navM != null)
                {
                    navM.Stop();
                    exCol.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                    exCol.isTrigger = false;
                }

                //addforce to rigidbodies
                Rigidbody exRigid = exCol.GetComponent<Rigidbody>();
                if (exRigid != null)
                    exRigid.AddExplosionForce(power, hitPoint, explosionRadius, 100);
            }
        }
    }
}
