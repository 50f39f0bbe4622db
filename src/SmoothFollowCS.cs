using UnityEngine;

public class SmoothFollowCS : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void Start () {
		// Follows on a fixed 0.012 s repeat rather than per frame. The damping below is still
		// scaled by Time.deltaTime.
		InvokeRepeating ("follow", 0, 0.012f);
	}

	void follow () {

		// Early out if we don't have a target
		if (!target)
			return;

		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		// Only the height and the yaw are damped. The camera keeps no pitch or roll of its own,
		// since it looks at the target.
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Puts the camera distance units behind the damped heading. For example, heading 0 and
		// distance 10 put it 10 units along -z from the target.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);

		// Always look at the target
		transform.LookAt (target);

	}
}
