/*
 * Moves and turns the referenced object by fixed steps each time one of its public methods is
 * called. OnPointerDown and Avancer both translate one unit along the object's local up axis, and
 * the rotate methods turn it about its local Y or X axis.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class MVTRB : MonoBehaviour
{
    public GameObject Gameobject1;
    public void OnPointerDown()
    {
        Gameobject1.transform.Translate(Vector3.up);
    }

    public void rotateGauche()
    {
        // Scaled by Time.deltaTime, so one call turns only deltaTime degrees, e.g. 0.016 degrees
        // at 60 frames per second.
        Gameobject1.transform.Rotate (0, -1f * Time.deltaTime,0);
    }
    public void rotateDroite()
    {
        Gameobject1.transform.Rotate(0, 1f * Time.deltaTime,0);
    }
        public void rotateCamUp()
    {
        // 0f * Time.deltaTime is 0, so each pitch call is a full 1 degree whatever the frame time.
        Gameobject1.transform.Rotate(-1f, 0f * Time.deltaTime, 0);
    }
    public void rotateCamDown()
    {
        Gameobject1.transform.Rotate(1f, 0f * Time.deltaTime, 0);
    }
    public void Avancer()
            {
        Gameobject1.transform.Translate(Vector3.up);
    }
    }
