/*
 * Shows a button only while a collider tagged "Enter" overlaps this object's trigger: hidden in
 * Start, shown on trigger enter, hidden on trigger exit.
 */
using UnityEngine;

public class enterVaisseau : MonoBehaviour
{
    public GameObject button;
    void Start()
    {
        button.SetActive(false);
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Enter")
        {
            button.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag == "Enter")
        {
            button.SetActive(false);
        }
    }
}
