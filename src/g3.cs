/*
 * Pushes every rigidbody found at Awake along the line from this object to it: every 0.015 s, each
 * one between stopDistance and range gets an acceleration of gravity1, outward if positive and
 * inward if negative.
 */
using UnityEngine;

public class g3 : MonoBehaviour
{
        Object[] RBs;
        public float range = 100;
        public float gravity1;
        public float stopDistance = 10;

    void Start()
    {
        InvokeRepeating("applyGravity", 0f, 0.015f);
    }
    void Awake()
        {
            // The list is taken once, so rigidbodies created later are never affected.
            RBs = Object.FindObjectsOfType(typeof(Rigidbody));
        }

        void applyGravity()
        {
            foreach (Rigidbody _rigidbody in RBs)
            {
                Vector3 _direction = (_rigidbody.position - transform.position).normalized;
                float _distance = Vector3.Distance(_rigidbody.transform.position, transform.position);

                // With the defaults, only bodies more than 10 and less than 100 units away are
                // affected.
                if (_distance < range && _distance > stopDistance)
                {
                    _rigidbody.AddForce(_direction * gravity1, ForceMode.Acceleration);
                }
            }
        }
}
