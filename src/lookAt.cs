using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class lookAt : MonoBehaviour
{
    public Transform target;
    void Start()
    {
        // Re-aims this object at target every 0.005 s, so it keeps facing the target as either one
        // moves.
        InvokeRepeating("look", 0f, 0.005f);
    }
    void look()
    {
        transform.LookAt(target);
    }
}
