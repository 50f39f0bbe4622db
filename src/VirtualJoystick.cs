using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Turns drags on a UI image into a stick vector and applies it as torque to a Rigidbody about
/// every 13 ms. The pointer handlers write inputVector and move the child knob image, steer reads
/// it on a repeating timer, and Horizontal and Vector return it, falling back to the keyboard axes.
/// </summary>
public class VirtualJoystick : MonoBehaviour , IPointerDownHandler,IEventSystemHandler,IPointerUpHandler,IDragHandler  {
	public Rigidbody Gameobject1;
	private Image bcImg;
	private Image joystickImg;
	private Vector3 inputVector;

	public float valeurNeuf;
	public float valeurDixSept;

	

	void Start () {
		InvokeRepeating ("steer", 0, 0.013f);
		bcImg = GetComponent<Image>();
		// The background is this object's Image and the knob is the Image on its first child.
		joystickImg = transform.GetChild(0).GetComponent<Image> ();
	
	}

	#region Drag event handling
	public void OnDrag(PointerEventData ped){
	Vector2 pos;
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bcImg.rectTransform,ped.position,ped.pressEventCamera,out pos)){
	
			// Dividing by sizeDelta gives the point as a fraction of the image size; the +1 and -1
			// offsets map each axis to -1..1 when the pivot is bottom-right, e.g. a local x of
			// -size/2 gives -0.5, then -0.5*2+1 = 0.
			pos.x=(pos.x/bcImg.rectTransform.sizeDelta.x);
			pos.y=(pos.y/bcImg.rectTransform.sizeDelta.y);
			inputVector = new Vector3(pos.x*2 + 1, 0,  pos.y*2 - 1);
			// A corner like (1,0,1) is clamped to about (0.707,0,0.707) so diagonals never exceed
			// full deflection.
			inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;
			
			// The knob travels at most a third of the background's size from its anchor.
			joystickImg.rectTransform.anchoredPosition =new Vector3(inputVector.x *(bcImg.rectTransform.sizeDelta.x/3),inputVector.z *(bcImg.rectTransform.sizeDelta.y/3));
		}
	
	}
	public void OnPointerDown(PointerEventData ped){
		OnDrag (ped);
	}
	public void OnPointerUp(PointerEventData ped){
		// Zeroing on release means steer adds no torque until the next press.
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


		// Stick x twists about local z scaled by valeurNeuf, and stick z, negated, twists about
		// local x scaled by valeurDixSept.
		Gameobject1.AddRelativeTorque (0, 0,inputVector.x * (valeurNeuf));
		Gameobject1.AddRelativeTorque (-inputVector.z * (valeurDixSept), 0,0 );
		
	}


}
