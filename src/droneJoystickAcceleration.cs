/*
 * On-screen joystick that flies a drone rigidbody. Pointer down and drag map the touch into
 * inputVector, with x as yaw and z as throttle in -1..1; pointer up recentres only x. A 0.012 s
 * timer (active) turns inputVector into lift, yaw torque, propeller spin and engine sound, all
 * scaled by stop, and mutes everything while crash is true. A 0.7 s timer (batt) drains the
 * battery from the throttle, sets barDisplay for OnGUI and drops stop to 0.1 when empty;
 * reloadBatt or a finished video refills it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
public class droneJoystickAcceleration : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public Image bcImg;
    public Image joystickImg;
    public Image BattImg;
    Vector3 inputVector;
    public float valeurNeuf;
    public float valeurDixSept;
    public Rigidbody drone;
    public Collider cooll;
    public bool crash;
    public Text ADtxt;
    public GameObject battTxt;
    public GameObject signalTxt;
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
    public AudioSource audioTourner2;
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
        InvokeRepeating("active", 0f, 0.012f);
        InvokeRepeating("batt", 0f, 0.7f);
        // Throttle starts at -1, so (z + 1) in active and batt is 0: no lift and no battery drain
        // until the stick is moved.
        inputVector.z = -1;
        battTxt.SetActive(false);
        signalTxt.SetActive(false);

        // Overwrites any inspector value with this object's Image and its first child's Image, so
        // the knob must be child 0.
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

            // The +1 and -1 offsets map a normalised x of -1..0 and y of 0..1 onto -1..1; e.g. x =
            // -0.5 becomes 0, the centre.
            inputVector = new Vector3(pos.x * 2 + 1, 0, pos.y*2 - 1);
            // Clamps to the unit circle: (1, 0, 1), magnitude 1.41, becomes (0.707, 0, 0.707).
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

            // One unit of input moves the knob a third of the background size, e.g. 100 pixels on
            // a 300-wide background.
            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bcImg.rectTransform.sizeDelta.x / 3) , inputVector.z * (bcImg.rectTransform.sizeDelta.y/3));
        }
    }
    public void OnPointerDown(PointerEventData ped)
    {
        // Pressing behaves like a drag, so the knob jumps straight to the touch point.
        OnDrag(ped);
    }
    public void OnPointerUp(PointerEventData ped)
    {
        // Only steering is reset; throttle keeps its last value and the knob stays at that height.
        inputVector.x = 0;
        joystickImg.rectTransform.anchoredPosition = new Vector3(0 , inputVector.z * (bcImg.rectTransform.sizeDelta.y / 3));
    }
    public float Horizontal()
    {
       // Falls back to the Input Manager axis only when the stick value is exactly 0; Vector does
       // the same with z and "Vertical".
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

        if (crash == false)
        {
            // Turning sound grows with the square of steering: full sideways stick (x = 1) gives
            // 72/121, about 0.595.
            audioTourner2.volume = Mathf.Abs(inputVector.x * inputVector.x) * 72 / 121;
        
            audioTourner2.pitch = 3.5f;
        
            // Lift along local up is accel * (z + 1) * stop, so 0 at z = -1 and twice accel at z =
            // 1; applied once per 0.012 s tick, not per physics step.
            drone.AddRelativeForce(0, 1f * accel * (inputVector.z + 1) * stop, 0, ForceMode.Force);
            drone.AddRelativeTorque(0, inputVector.x * 0.3f, 0, ForceMode.Impulse);

            // Example: z = 0 and stop = 1 give 1 * (0.636 + 1.2) = 1.836; with an empty battery
            // (stop = 0.1) it falls to about 1.264.
            audio.pitch = (inputVector.z + 1) * ((21 * stop / 33) + 1.2f);

            // Degrees per tick are 4452 / accelMax * (z + 1) * stop, e.g. accelMax 100 and z = 1
            // give 89.04; FL and RR turn opposite to FR and RL.
            heliceFL.Rotate(0f, stop * ((-4452f / accelMax) * (inputVector.z + 1)), 0f);
            heliceFR.Rotate(0f, stop * ((4452f / accelMax) * (inputVector.z + 1)), 0f);
            heliceRL.Rotate(0f, stop * (( 4452f / accelMax) * (inputVector.z + 1)), 0f);
            heliceRR.Rotate(0f, stop * ((-4452f / accelMax) * (inputVector.z + 1)), 0f);
        }

        if (crash == true)
        {
            // Zeroing accel keeps lift at 0 even after crash is cleared, until accel is set again.
            accel = 0;

            audioTourner2.volume = 0f;
            audio.volume = 0f;

            drone.AddRelativeForce(0f, 0f, 0f, ForceMode.Force);
            drone.AddRelativeTorque(0 , 0 , 0, ForceMode.Impulse);

            heliceFL.Rotate(0f, 0f, 0f);
            heliceFR.Rotate(0f, 0f, 0f);
            heliceRL.Rotate(0f, 0f, 0f);
            heliceRR.Rotate(0f, 0f, 0f);
        }
    }
    void OnGUI()
    {
        // Bar width follows the battery, e.g. size.x 60 and barDisplay 0.5 give 30.
        BattImg.rectTransform.sizeDelta = new Vector2(size.x * barDisplay, size.y);
    }

    void batt()
    {
        // Drain per 0.7 s tick is (z + 1) * coeffBatt; e.g. coeffBatt 0.005 at full throttle
        // empties a full battery in 100 ticks, 70 s.
        rendu += (inputVector.z + 1) * coeffBatt;
        barDisplay = 1f - rendu;

        //stop

        if (barDisplay <= 0 )
        {
            // Empty battery: stop becomes 0.1, cutting lift and propeller spin to a tenth, and the
            // battery message is shown.
            enROUTE = false;
            battTxt.SetActive(true);
        }
        else
        {
            enROUTE = true;
            battTxt.SetActive(false);
        }
        if (enROUTE == true)
        {
            stop = 1f;
        }
        if (enROUTE == false)
        {
            stop = 0.1f;
        }
    }
    public void reloadBatt()
    {
        // Full battery again from the next batt tick, which recomputes barDisplay as 1.
        rendu = 0;
    }
    public void ShowAd()
    {
        if (Advertisement.IsReady("video"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("video", options);
        }
        else
        {
            StartCoroutine(showAdNotReady());
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Lowers used charge by a whole battery, e.g. rendu 1.2 becomes 0.2 and the bar
                // shows 0.8.
                rendu -= 1;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                StartCoroutine(showAdFailed());
                break;
        }
    }
    IEnumerator showAdFailed()
    {
        // Cleared after 2.1 s by this coroutine.
        ADtxt.text = "The AD failed to be shown... The daily limit is of around 25 ads";
        yield return new WaitForSeconds(2.1f);
        ADtxt.text = string.Empty;
    }
    IEnumerator showAdNotReady()
    {
        ADtxt.text = "The AD can't load... The daily limit is of around 25 ads";
        yield return new WaitForSeconds(2.1f);
        ADtxt.text = string.Empty;
    }
}
