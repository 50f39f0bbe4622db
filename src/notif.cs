using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class notif : MonoBehaviour
{
    public GameObject me;
    // Start is called before the first frame update
    void Start()
    {
        // Hides me when the scene starts; it stays hidden until something activates it.
        me.SetActive(false);
    }
}
