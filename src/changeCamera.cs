/*
 * Clicks on this object's collider raise alors, and a 0.2 s timer shows camera1 while it is 0 and
 * camera2 while it is 1.
 */
using UnityEngine;

public class changeCamera : MonoBehaviour {
	public GameObject camera1;
	public GameObject camera2;
	public float alors;
	
	
	void Start () {
		camera1.SetActive (true);
		camera2.SetActive (false);
		InvokeRepeating ("switchCamera", 0, 0.2f);
	}
	
	void OnMouseDown()
	{
		// At 2 or more, neither branch in switchCamera matches, so the last camera stays.
		alors++;
	}
	
	void switchCamera () {
				if (alors == 0) {
						camera1.SetActive (true);
						camera2.SetActive (false);
		}
		if (alors == 1) {
			camera1.SetActive (false);
			camera2.SetActive (true);	
		}
	}
}
