using UnityEngine;
public class droneStabilisation : MonoBehaviour
{
        public Transform target;
        public float force = 0.1f;
        void FixedUpdate()
        {

         // Straight up, so the righting torque is the same at every height.
         Vector3 normalDirection = Vector3.up;
         Vector3 torqueToPerform = Vector3.Cross(transform.up, normalDirection);
         
         GetComponent<Rigidbody>().AddTorque(torqueToPerform * force, ForceMode.Impulse);
        }
}
