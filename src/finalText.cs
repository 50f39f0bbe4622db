/*
 * Shows "you win!" on one of two text meshes 1.5 s after txt becomes 1 or 2; a 0.5 s timer polls
 * txt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class finalText : MonoBehaviour
{
    public int txt;
    public TextMesh youwin;
    public TextMesh youwin2;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("show", 0f, 0.5f);
       // Both messages start empty until a side wins.
       youwin.text = string.Empty;
       youwin2.text = string.Empty;
    }
    void show()
    {
        // txt is not reset, so a new coroutine starts every 0.5 s while it stays 1 or 2; each one
        // sets the same text.
        if (txt == 1)
        {
            StartCoroutine(scoreG());
        }
        if (txt == 2)
        {
            StartCoroutine(scoreD());
        }
    }
    IEnumerator scoreG()
    {
        yield return new WaitForSeconds(1.5f);
        youwin.text = "you win!";
    }
    IEnumerator scoreD()
    {
        yield return new WaitForSeconds(1.5f);
        youwin2.text = "you win!";
    }
}
