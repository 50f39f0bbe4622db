/*
 * Waits number seconds after Start, then loads the scene named "terrain", which must be in the
 * build settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class intro : MonoBehaviour
{
    public float number;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(number);
        SceneManager.LoadScene("terrain");
    }
}
