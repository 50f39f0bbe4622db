/*
 * Rotates obj1 by small angles taken from the world position under a single dragging finger,
 * polled about every 15 ms and ignoring touches over UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TurncameraNew2 : MonoBehaviour {

	public Transform cam;
	public Transform obj1;
	public float coeff;
	public float coeff2;
	private bool kooj;
	private Vector3 pos;


	// Use this for initialization
	void Start () {
		InvokeRepeating ("turn", 0, 0.015f);	
	}
	
	private void turn () {
		foreach (Touch touch in Input.touches)
		{
			int fingerId = touch.fingerId;
			if (!EventSystem.current.IsPointerOverGameObject (fingerId) && Input.touchCount == 1) {
				// The touch is projected onto the main camera's near clip plane, so pos is a world
				// position rather than a drag delta, and rotation depends on where the finger
				// rests, not how far it moved.
				pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,Camera.main.nearClipPlane));
				
				Touch t = Input.GetTouch (0);
				if (t.phase == TouchPhase.Moved) {
					// A world x of 50 gives 0.005 degrees about x per call.
					obj1.transform.Rotate (pos.x * 0.0001f , pos.y * 0.0001f, 0f);

				}
			}
		}
	}

}
