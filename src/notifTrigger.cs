/*
 * When this object's collider is clicked, shows textEXP with textBig and textSmall on the two text
 * meshes, then hides it after temps seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class notifTrigger : MonoBehaviour
{
    public GameObject textEXP;
    public TextMesh textMeshEXP;
    public TextMesh textMeshEXP2;

    [TextArea(4, 7)]
    public string textBig;

    [TextArea(4, 7)]
    public string textSmall;
    public float temps;
    void OnMouseDown()
    {
        // Each click starts its own coroutine, so an earlier one can hide the text before a later
        // click's temps has passed.
        StartCoroutine(showTexts());
    }
    IEnumerator showTexts()
    {
        textEXP.SetActive(true);
        textMeshEXP.text = textBig;
        textMeshEXP2.text = textSmall;
        yield return new WaitForSeconds(temps);
        textEXP.SetActive(false);
    }
}
