using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class skyboxOnClick : MonoBehaviour
{
    public Material sky1;
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Clicking this object's collider swaps the scene skybox for sky1.
    /// </summary>
    void OnMouseDown()
    {
        RenderSettings.skybox = sky1;
    }
}
