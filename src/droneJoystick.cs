/*
 * Steers the drone from an on-screen joystick by overwriting its angular velocity about every 13
 * ms. Drag handlers turn the pointer into inputVector and move the knob; steer mixes a levelling
 * term with stick tilt and sets the turn sound, or stops all rotation once droneCrash sets crash.
 * Horizontal and Vector return the stick, falling back to the keyboard axes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class droneJoystick : MonoBehaviour, IPointerDownHandler,IEventSystemHandler,IPointerUpHandler,IDragHandler   {
	public bool crash;
	public Image bcImg;
	public Image joystickImg;
	private Vector3 inputVector;
	
	public float valeurNeuf;
	public float valeurDixSept;

	public Rigidbody drone;
	public Transform droneTR;
	public float force = 0.1f;
	public bool alors = true;
	public AudioSource audioTourner;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("steer", 0, 0.013f);
		// The public image fields are replaced here by this object's Image and its first child's
		// Image.
		bcImg = GetComponent<Image>();
		joystickImg = transform.GetChild(0).GetComponent<Image> ();
		
	}
	
	#region Drag event handling
	public void OnDrag(PointerEventData ped){
		Vector2 pos;
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bcImg.rectTransform,ped.position,ped.pressEventCamera,out pos)){
			
			pos.x=(pos.x/bcImg.rectTransform.sizeDelta.x);
			pos.y=(pos.y/bcImg.rectTransform.sizeDelta.y);
			// With a bottom-right pivot each axis maps to -1..1, and the next line clamps
			// diagonals to length 1.
			inputVector = new Vector3(pos.x*2 + 1, 0,  pos.y*2 - 1);
			inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;
			
			joystickImg.rectTransform.anchoredPosition =new Vector3(inputVector.x *(bcImg.rectTransform.sizeDelta.x/3),inputVector.z *(bcImg.rectTransform.sizeDelta.y/3));
		}
		
	}
	public void OnPointerDown(PointerEventData ped){
		OnDrag (ped);
	}
	public void OnPointerUp(PointerEventData ped){
		inputVector = Vector3.zero;
		// Releasing centres the knob and zeroes the input, so steer keeps only the levelling term.
		joystickImg.rectTransform.anchoredPosition = Vector3.zero;
	}
	#endregion
	
	public float Horizontal() {
		
		
		if (inputVector.x != 0) {
			return inputVector.x;
		}
		return Input.GetAxis("Horizontal");
	}
	
	public float Vector() { 
		if (inputVector.z != 0) {
			return inputVector.z;
		}
		return Input.GetAxis ("Vertical");
	}
	
	
	private void steer() {	
		if (crash == false) {
		// Dividing then multiplying by 121 cancels, so volume is |x|+|z| minus 0.42: a centred
		// stick gives -0.42, and a full diagonal (0.707, 0.707) about 0.99.
		audioTourner.volume = (Mathf.Abs(inputVector.x) + Mathf.Abs(inputVector.z))/121 * 121 - 0.42f;
		
		audioTourner.pitch = 3.3f;
		// Rotating about the drone's up crossed with world up turns it back toward level; the
		// vector's length is the sine of the tilt, reaching 1 at 90 degrees.
		Vector3 torqueVector = Vector3.Cross(droneTR.up, Vector3.up);
			// angularVelocity is replaced, not added to, so rotation follows the stick at once;
			// stick x rolls about forward and stick z pitches about right, each at up to 2 rad/s.
			drone.angularVelocity =
				torqueVector * force +
					droneTR.transform.forward * -inputVector.x *2 +
					droneTR.transform.right * -inputVector.z * -2;
		}
		// Once crash is set, every tick forces zero rotation and silence, whatever the stick.
		if(crash == true){
			drone.angularVelocity = Vector3.zero;
			audioTourner.volume = 0;
		}
	}



}
