using UnityEngine;
public class droneStabilisation : MonoBehaviour
{
        public Transform target;
        public float force = 0.1f;
        void FixedUpdate()
        {

         // This vector's length is y + 1, so the righting torque grows with height and vanishes at
         // y = -1.
         Vector3 normalDirection = new Vector3(0 , transform.position.y + 1 , 0);
         float angleBetween = Vector3.Angle(transform.forward, normalDirection);
         Vector3 torqueToPerform = Vector3.Cross(transform.up, normalDirection);
         
         GetComponent<Rigidbody>().AddTorque(torqueToPerform * force, ForceMode.Impulse);
        }
}
