using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Pulls rigidbodies toward the planet with a force proportional to distance: twice as far gives
/// twice the pull.
/// </summary>
public class g2 : MonoBehaviour
{

    public List<GameObject> objects;
    public GameObject planet;
    public float gravitationalPull;

    void FixedUpdate()
        {

        foreach (GameObject item in objects)
        {
            // Items without a Rigidbody are skipped.
            if (item.GetComponent<Rigidbody>())
            {
                item.GetComponent<Rigidbody>().AddForce((planet.transform.position - item.transform.position) * gravitationalPull);
            }
        }

        // Searches every object in the scene each physics step, leaving out the planet itself and
        // the listed objects, which were pulled above.
        GameObject[] sceneObjects = FindObjectsOfType<GameObject>();
        foreach (GameObject item in sceneObjects)
        {
            if (item.GetComponent<Rigidbody>() && item != planet && !objects.Contains(item))
            {
                item.GetComponent<Rigidbody>().AddForce((planet.transform.position - item.transform.position) * gravitationalPull);
            }
        }
    }
}
