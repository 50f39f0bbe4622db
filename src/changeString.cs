/*
 * Each click on this object's collider toggles text1 between ORIGINstring and stringInput,
 * starting from ORIGINstring.
 */
using UnityEngine;

public class changeString : MonoBehaviour {

	public TextMesh text1;
	public string stringInput;
	public string ORIGINstring;
	public int compte;
	
	void Start () {
		text1.text = ORIGINstring;
	}
	
	void OnMouseDown()
	{
		compte++;
		// Wraps compte from 2 back to 0, so it alternates 1, 0, 1.
		if (compte == 2) {
			compte = compte - 2;}
		
		if (compte == 0) {
			text1.text = ORIGINstring;}
		if (compte == 1) {
			text1.text = stringInput;
		}
	}
}
