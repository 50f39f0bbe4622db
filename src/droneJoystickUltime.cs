/*
 * Same joystick mapping as the acceleration variant, driving lift, yaw torque, propeller spin and
 * engine sound from inputVector every 0.012 s. A separate 0.013 s steer timer sets the drone's
 * angular velocity outright: a term that tilts it back upright plus roll and pitch taken from the
 * stick. The battery drains from accel rather than from the throttle, and OnGUI draws the bar with
 * immediate-mode GUI. There is no crash handling here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class droneJoystickUltime : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{

    private Image bcImg;
    private Image joystickImg;
    Vector3 inputVector;
    public float valeurNeuf;
    public float valeurDixSept;
    public Rigidbody drone;
    public Transform droneTR;
    public Transform heliceFL;
    public Transform heliceFR;
    public Transform heliceRL;
    public Transform heliceRR;
    public float force = 0.1f;
    public float alpha;
    public float accel;
    public float accelMax;
    public float coeffBatt;
    public AudioSource audio;
    public float rendu;
    public bool enROUTE;
    public float stop;
    public bool alors = true;
    public float barDisplay;
    public Vector2 pos = new Vector2(20, 40);
    public Vector2 size = new Vector2(60, 20);
    public Texture2D emptyTex;
    public Texture2D fullTex;
    // Use this for initialization
    void Start()
    {

        // steer assigns angular velocity outright every 0.013 s, so it sets the drone's rotation
        // instead of adding to it.
        InvokeRepeating("steer", 0f, 0.013f);
        InvokeRepeating("active", 0f, 0.012f);
        InvokeRepeating("batt", 0f, 0.7f);
        // Throttle starts at the bottom, so lift and engine volume begin at 0.
        inputVector.z = -1;
        bcImg = GetComponent<Image>();
        joystickImg = transform.GetChild(0).GetComponent<Image>();
    }
    public void OnDrag(PointerEventData ped)
    {
        Vector2 pos;
        if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bcImg.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            pos.x = pos.x / bcImg.rectTransform.sizeDelta.x;
            pos.y = pos.y / bcImg.rectTransform.sizeDelta.y;

            inputVector = new Vector3(pos.x * 2 + 1, 0, pos.y*2 - 1);
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bcImg.rectTransform.sizeDelta.x / 3) , inputVector.z * (bcImg.rectTransform.sizeDelta.y/3));
        }
    }
    public void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }
    public void OnPointerUp(PointerEventData ped)
    {
        // Only steering recentres; throttle keeps its last value.
        inputVector.x = 0;
        joystickImg.rectTransform.anchoredPosition = new Vector3(0 , inputVector.z * (bcImg.rectTransform.sizeDelta.y / 3));
    }
    public float Horizontal()
    {
        if (inputVector.x != 0)
        {
            return inputVector.x;
        }
        else
        {
            return Input.GetAxis("Horizontal");
        }

    }
    public float Vector()
    {

        if (inputVector.z != 0)
        {
            return inputVector.z;
        }
        else
        {
            return Input.GetAxis("Vertical");
        }

    }

      void active()
    {
        //force

        audio.volume = (inputVector.z + 1) * 121/212;
        
        drone.AddRelativeForce(0, 1f * accel * (inputVector.z + 1) * stop, 0, ForceMode.Force);
        drone.AddRelativeTorque(0, inputVector.x * 0.3f, 0, ForceMode.Impulse);

        audio.pitch = (inputVector.z + 1) * ((21 * stop / 33) + 1.2f);

        // Unlike the acceleration variant, all four propellers spin in the same direction.
        heliceFL.Rotate(0f, stop * (( 4452f / accelMax) * (inputVector.z + 1)), 0f);
        heliceFR.Rotate(0f, stop * (( 4452f / accelMax) * (inputVector.z + 1)), 0f);
        heliceRL.Rotate(0f, stop * (( 4452f / accelMax) * (inputVector.z + 1)), 0f);
        heliceRR.Rotate(0f, stop * (( 4452f / accelMax) * (inputVector.z + 1)), 0f);

    }


    void OnGUI()
    {
        //draw the background:
        GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
        GUI.Box(new Rect(0, 0, size.x, size.y), emptyTex);

        //draw the filled-in part:
        GUI.BeginGroup(new Rect(0, 0, size.x * barDisplay, size.y));
        // The inner group is only size.x * barDisplay wide, so it crops the full texture; e.g.
        // barDisplay 0.25 shows 15 of 60 pixels.
        GUI.Box(new Rect(0, 0, size.x, size.y), fullTex);
        GUI.EndGroup();

        GUI.EndGroup();
    }

    void batt()
    {
        // Drain depends on accel, not on the stick: with accel equal to accelMax and coeffBatt
        // 0.01 the battery empties in 100 ticks, 70 s, even at zero throttle.
        rendu += (accel / accelMax) * coeffBatt;
        barDisplay = 1f - rendu;

        //stop

        if (barDisplay <= 0)
        {
            enROUTE = false;
        }
        else
        {
            enROUTE = true;
        }
        if (enROUTE == true)
        {
            stop = 1f;
        }
        if (enROUTE == false)
        {
            // Empty battery leaves a tenth of lift and propeller spin.
            stop = 0.1f;
        }
    }

    void steer()
    {
        {
            Vector3 normalDirection = Vector3.up;
            // Cross of the drone's up with world up points along the axis that tilts it back
            // upright; it is zero when level and grows with the sine of the tilt.
            Vector3 torqueToPerform = Vector3.Cross(droneTR.up, normalDirection);

            // Because z is also the throttle, any throttle other than 0 adds pitch: at the
            // starting z of -1 the drone turns at valeurDixSept / 7 rad/s about its right axis,
            // while x = 1 with valeurNeuf 7 rolls it at -1 rad/s about forward.
            drone.angularVelocity = torqueToPerform * force + droneTR.transform.forward * (-inputVector.x * valeurNeuf) / 7 + droneTR.transform.right * (-inputVector.z * valeurDixSept) / 7;
        }
    }
}
