/*
 * Spawns the explosion prefab at the first contact point of each collision, rotated so its up axis
 * follows the surface normal.
 */
using UnityEngine;

public class etincelles : MonoBehaviour
{

            public Transform explosionPrefab;
 
            void OnCollisionEnter(Collision collision)
            {
                ContactPoint contact = collision.contacts[0];
                Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
                Vector3 pos = contact.point;
                Instantiate(explosionPrefab, pos, rot);
            }
}
