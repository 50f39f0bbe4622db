/*
 * Turns a one-finger drag into rotation, checked about every 15 ms: horizontal movement spins obj1
 * around y, vertical movement tilts cam around x, and touches over UI elements are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TurnCameraCS : MonoBehaviour {

	public Transform cam;
	public Transform obj1;
	public float coeff;
	public float coeff2;
	private bool kooj;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("turn", 0, 0.015f);	
	}
	
	private void turn () {
		foreach (Touch touch in Input.touches)
		{
						int fingerId = touch.fingerId;
						// Because exactly one touch is required, the loop body runs at most once
						// per call and always reads touch 0.
						if (!EventSystem.current.IsPointerOverGameObject (fingerId) && Input.touchCount == 1) {
								Touch t = Input.GetTouch (0);
								if (t.phase == TouchPhase.Moved) {
										// Time.deltaTime / t.deltaTime rescales the touch delta
										// from the touch's own interval to the current frame time,
										// and coeff and coeff2 set the sensitivity.
										obj1.transform.Rotate (0f, t.deltaPosition.x * (Time.deltaTime / t.deltaTime) * coeff, 0f);
										cam.transform.Rotate (t.deltaPosition.y * (Time.deltaTime / t.deltaTime) * -coeff2, 0f, 0f);
								}
						}
		}
	}
}
