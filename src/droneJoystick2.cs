/*
 * Applies stick input as relative torque about every 13 ms, then replaces the drone's angular
 * velocity with only a levelling term. Drag handlers map the pointer into inputVector and move the
 * knob, and Horizontal and Vector return the stick, falling back to the keyboard axes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class droneJoystick2 : MonoBehaviour, IPointerDownHandler,IEventSystemHandler,IPointerUpHandler,IDragHandler{
	private Image bcImg;
	private Image joystickImg;
	private Vector3 inputVector;
	
	public float valeurNeuf;
	public float valeurDixSept;
	
	public Rigidbody drone;
	public Transform droneTR;
	public float force = 0.1f;
	public bool alors = true;
	
	void Start () {
		InvokeRepeating ("steer", 0, 0.013f);
		bcImg = GetComponent<Image>();
		// The knob is the Image on the first child; the background is this object's Image.
		joystickImg = transform.GetChild(0).GetComponent<Image> ();
		
	}
	
	#region Drag event handling
	public void OnDrag(PointerEventData ped){
		Vector2 pos;
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bcImg.rectTransform,ped.position,ped.pressEventCamera,out pos)){
			
			pos.x=(pos.x/bcImg.rectTransform.sizeDelta.x);
			pos.y=(pos.y/bcImg.rectTransform.sizeDelta.y);
			inputVector = new Vector3(pos.x*2 + 1, 0,  pos.y*2 - 1);
			// Diagonals are clamped to length 1, so (1,0,1) becomes about (0.707,0,0.707).
			inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;
			
			joystickImg.rectTransform.anchoredPosition =new Vector3(inputVector.x *(bcImg.rectTransform.sizeDelta.x/3),inputVector.z *(bcImg.rectTransform.sizeDelta.y/3));
		}
		
	}
	public void OnPointerDown(PointerEventData ped){
		OnDrag (ped);
	}
	public void OnPointerUp(PointerEventData ped){
		// Releasing centres the knob and zeroes input, so steer adds no stick torque.
		inputVector = Vector3.zero;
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
		// Stick x twists about local z by valeurNeuf and stick z about local x by valeurDixSept,
		// both negated.
		drone.AddRelativeTorque (0, 0,-inputVector.x *valeurNeuf);
		drone.AddRelativeTorque (-inputVector.z * valeurDixSept, 0,0 );
		
		// Angular velocity in the drone's own axes, written to the console on every tick.
		Vector3 localAngularVelocity = droneTR.transform.InverseTransformDirection(drone.angularVelocity);
		Debug.Log ("local:" + localAngularVelocity);
		Vector3 torqueVector = Vector3.Cross(droneTR.up, Vector3.up);
		// Angular velocity becomes only the levelling axis times force: a drone tilted 30 degrees
		// turns back at sin 30 = 0.5 times force rad/s.
		drone.angularVelocity = (torqueVector * force);
	}
	
	
	
}
