/*
 * Cycles a vehicle showcase on clicks of this object's collider. Each click raises decompte, and
 * Update wraps it into 1..6, then shows that model, hides the others next to it, writes its name
 * and experience text, and shows lockButton when expCode is below that model's threshold. The phy
 * objects are kept hidden, and tankbutton appears only for the sixth vehicle.
 */
using UnityEngine;

public class changeCarCS : MonoBehaviour {

	public float decompte;
	public float expCode;

	public GameObject v1;
	public GameObject v2;
	public GameObject v3;
	public GameObject v4;
	public GameObject v5;
	public GameObject v6;

	public GameObject v1phy;
	public GameObject v2phy;
	public GameObject v3phy;
	public GameObject v4phy;
	public GameObject v5phy;
	public GameObject v6phy;

	public GameObject tankbutton;

	public GameObject lockButton;

	public TextMesh nameVehicle;
	public TextMesh expNeed;


	public string namev1;
	public string namev2;
	public string namev3;
	public string namev4;
	public string namev5;
	public string namev6;

	public string expNeedv1;
	public string expNeedv2;
	public string expNeedv3;
	public string expNeedv4;
	public string expNeedv5;
	public string expNeedv6;


	
	/// <summary>
	/// Only v1 is shown at start; v6 and v6phy keep their scene state until a case in Update sets
	/// them.
	/// </summary>
	void Start() {

		v1.SetActive (true);
		v2.SetActive (false);
		v3.SetActive (false);
		v4.SetActive (false);
		v5.SetActive (false);


		v1phy.SetActive (false);
		v2phy.SetActive (false);
		v3phy.SetActive (false);
		v4phy.SetActive (false);
		v5phy.SetActive (false);

		tankbutton.SetActive (false);


		
	}

	void OnMouseDown()
	{
		// Raw click count; Update folds it back into 1..6.
		decompte++;
	}


	
	void Update () {

		// Wrap-around: 0 becomes 6 and 7 becomes 1. With an inspector value of 0, the first frame
		// shows the sixth vehicle and the first click moves to the first.
		if (decompte == 0) {
			decompte = decompte + 6;		
		}
		if (decompte == 7) {
			decompte = decompte - 6;		
		}

		// Each case hides at least the previous and next vehicle in the cycle, relying on earlier
		// states to have hidden the rest; texts are rewritten every frame.
		if (decompte == 1) {
			v6.SetActive(false);
			v1.SetActive (true);
			v2.SetActive (false);
			v3.SetActive (false);
			v1phy.SetActive (false);
			tankbutton.SetActive (false);
			lockButton.SetActive(false);

			nameVehicle.text = namev1;
			expNeed.text = expNeedv1;
		}
		if (decompte == 2) {
			v1.SetActive(false);
			v2.SetActive (true);
			v3.SetActive (false);
			v2phy.SetActive (false);
			tankbutton.SetActive (false);
			
			// Thresholds: vehicles 2 and 3 unlock at expCode 1, vehicles 4 and 5 at 2, and vehicle
			// 6 at 3; vehicle 1 is never locked.
			if (expCode >= 1) {
				lockButton.SetActive (false);
			} else {
				lockButton.SetActive (true);
			}
			
			nameVehicle.text = namev2;
			expNeed.text = expNeedv2;
		}
		if (decompte == 3) {
			v4.SetActive(false);
			v1.SetActive (false);
			v2.SetActive (false);
			v3.SetActive (true);
			v3phy.SetActive (false);
			tankbutton.SetActive (false);
			
			if (expCode >= 1) {
				lockButton.SetActive (false);
			} else {
				lockButton.SetActive (true);
			}

			nameVehicle.text = namev3;
			expNeed.text = expNeedv3;
		}
		if (decompte == 4) {
			v5.SetActive (false);
			v3.SetActive (false);
			v4.SetActive (true);
			v4phy.SetActive (false);
			tankbutton.SetActive (false);

			if (expCode >= 2) {
				lockButton.SetActive (false);
			} else {
				lockButton.SetActive (true);
			}

			nameVehicle.text = namev4;
			expNeed.text = expNeedv4;
		}
		if (decompte == 5) {
			v6.SetActive(false);
			v4.SetActive (false);
			v5.SetActive (true);
			v5phy.SetActive (false);
			tankbutton.SetActive (false);

			if (expCode >= 2) {
				lockButton.SetActive (false);
			} else {
				lockButton.SetActive (true);
			}

			nameVehicle.text = namev5;
			expNeed.text = expNeedv5;
		}
		if (decompte == 6) {
			v1.SetActive(false);
			v5.SetActive (false);
			v6.SetActive (true);
			v6phy.SetActive (false);
			tankbutton.SetActive (true);

			if (expCode >= 3) {
				lockButton.SetActive (false);
			} else {
				lockButton.SetActive (true);
			}
			nameVehicle.text = namev6;
			expNeed.text = expNeedv6;
		}





	}
}
