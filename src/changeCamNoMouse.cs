/*
 * Switches between two cameras with matching buttons: Start and inverseu show camera2 and button,
 * goo shows camera1 and button2, so one camera and one button are active after each call.
 */
using UnityEngine;

public class changeCamNoMouse : MonoBehaviour {
	public GameObject camera1;
	public GameObject camera2;
	public GameObject button;
	public GameObject button2;
	
	
	void Start () {
		camera1.SetActive (false);
		camera2.SetActive (true);
		button.SetActive (true);
		button2.SetActive (false);
	}
	public void goo () {
		camera1.SetActive (true);
		camera2.SetActive (false);
		button.SetActive (false);
		button2.SetActive (true);

	}
	public void inverseu () {
		camera1.SetActive (false);
		camera2.SetActive (true);
		button.SetActive (true);
		button2.SetActive (false);
		
	}
}
