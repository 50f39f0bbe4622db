/*
 * Ends a flight when the drone hits something faster than crashCoeff or enters a trigger tagged
 * water: it plays the matching sound, sets crash on both joysticks, shows the signal text and
 * reloads the current scene three seconds later.
 */
using UnityEngine;
using System.Collections;

public class droneCrash : MonoBehaviour {
	public AudioSource audioCrash;
	public AudioSource audioFlotte;
	public float crashCoeff;
	public GameObject joystickAccel;
	public GameObject joystickMove;
	public GameObject signalTxt;
	
	void Start () {
			signalTxt.SetActive(false);		
	}

	void OnCollisionEnter (Collision collision) {

		if (collision.relativeVelocity.magnitude > crashCoeff) {
			audioCrash.Play();
			// With crash set, droneJoystick's steer zeroes angular velocity and the turn sound on
			// every tick until the reload.
			joystickAccel.GetComponent<droneJoystickAcceleration>().crash = true;
			joystickMove.GetComponent<droneJoystick>().crash = true;
			signalTxt.SetActive(true);
			StartCoroutine(BackHome());
		}
	}
	void OnTriggerEnter (Collider other) {
		

		if (other.gameObject.tag == "water") {
			audioFlotte.Play();
			joystickAccel.GetComponent<droneJoystickAcceleration>().crash = true;
			joystickMove.GetComponent<droneJoystick>().crash = true;
			signalTxt.SetActive(true);
			StartCoroutine(BackHome());
		}
	}

	IEnumerator BackHome() {
		yield return new WaitForSeconds (3);
		     Application.LoadLevel(Application.loadedLevel);
		}


}
