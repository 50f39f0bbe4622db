/*
 * At startup hides the battery, signal and home objects and shows the stored "bonus" PlayerPrefs
 * integer, 0 when unset, in a label.
 */
using UnityEngine;
using UnityEngine.UI;

public class bonusTxt : MonoBehaviour {
	public GameObject battTxt;
	public GameObject signalTxt;
	public GameObject homeB;
	public Text bonusTxto;
	public int bonus;



	// Use this for initialization
	void Start () {
		
		battTxt.SetActive (false);
		signalTxt.SetActive (false);
		homeB.SetActive (false);
		bonus = PlayerPrefs.GetInt("bonus");
		
		bonusTxto.text = "bonus: " + bonus;
		
				
	}
	
	
}
