/*
 * Flashes goaltxt for 1 s each time txt is set to 1. A 0.1 s timer checks txt, shows the text and
 * starts a coroutine that hides it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class goaltext : MonoBehaviour
{
    public int txt;
    public GameObject goaltxt;
    // Start is called before the first frame update
    void Start()
    {
        goaltxt.SetActive(false);
        InvokeRepeating("text", 0f, 0.1f);
    }
    void text()
    {
        if (txt == 1)
        {
            goaltxt.SetActive(true);
            // Dropping txt back to 0 makes each set to 1 fire only once; other values are ignored.
            txt--;
            StartCoroutine(hideGoal());
        }
    }
    IEnumerator hideGoal()
    {
        yield return new WaitForSeconds(1f);
        goaltxt.SetActive(false);
    }
}
