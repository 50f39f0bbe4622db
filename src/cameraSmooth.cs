/*
 * Each frame snaps this object's rotation to face target directly.
 */
using UnityEngine;

public class cameraSmooth : MonoBehaviour {
	public Transform target;


	void Update () {
		Vector3 relativePos = target.position - transform.position;
		transform.rotation = Quaternion.LookRotation(relativePos);
		
	}
}
