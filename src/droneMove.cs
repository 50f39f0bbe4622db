/*
 * While a pointer is held on this UI element, applies a fixed relative impulse force and torque to
 * the assigned rigidbody on a repeating timer. The pointer handlers only toggle _pressed, which
 * the timer polls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class droneMove : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float ForceX;
    public float ForceY;
    public float ForceZ;
    public float AngleX;
    public float AngleY;
    public float AngleZ;
    public Rigidbody Gameobject1;
    private bool _pressed;
    // Use this for initialization
    void Start()
    {
        // Every 0.012 s, about 83 ticks per second, each adding the full impulse, so ForceZ 1 adds
        // about 83 units of momentum per second.
        InvokeRepeating("moveWhilePressed", 0f, 0.012f);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _pressed = false;
    }
    void moveWhilePressed()
    {
        if (_pressed)
        {
            avance();
        }
    }
    void avance()
     {
            Gameobject1.AddRelativeForce(ForceX, ForceY, ForceZ, ForceMode.Impulse);
            Gameobject1.AddRelativeTorque(AngleX, AngleY, AngleZ, ForceMode.Impulse);
    }
}
