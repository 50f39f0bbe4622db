/*
 * Slides the referenced object along its local X axis while the pointer is pressed on, or hovering
 * over, this UI element. The pointer handlers only set or clear Pressed, and a repeating timer
 * started in Start polls that flag and applies the movement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class MVTRB21 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public bool Pressed;
    public GameObject Gameobject1;
        // Start is called before the first frame update
        void Start()
        {
        // Polls every 0.012 s from the first frame; at 0.5 units per tick that is about 41.7 units
        // per second while Pressed.
        InvokeRepeating("moveWhilePressed", 0f, 0.012f);
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            Pressed = true;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Entering also sets Pressed, so hovering alone keeps the object moving until the
            // pointer exits.
            Pressed = true;

        }

        public void OnPointerExit(PointerEventData eventData)
        {
            Pressed = false;

        }
        public void OnPointerUp(PointerEventData eventData)
        {
            Pressed = false;
        }
        void moveWhilePressed()
        {
            if (Pressed)
            {
            Gameobject1.transform.Translate(new Vector3(0.5f, 0, 0));
        }
    }
}
