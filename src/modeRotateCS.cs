using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class modeRotateCS : MonoBehaviour
{
        public float TurnSpeed;
    // Start is called before the first frame update
    void Start()
    {
        // Turns TurnSpeed degrees about Y every 0.019 s; a TurnSpeed of 1 gives about 53° per
        // second.
        InvokeRepeating("rotate", 0f, 0.019f);
    }
    void rotate()
    {
        gameObject.transform.Rotate(0f, TurnSpeed, 0f);
    }
}
