/*
 * Empty MonoBehaviour: Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class droneSound : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
        {
        }
}
