/*
 * Hides go1 and go2 and shows go3 and go4 whenever gkjkv is called; Start does nothing.
 */
using UnityEngine;

public class SwitchCameraNC : MonoBehaviour {
	public GameObject go1;
	public GameObject go2;
	public GameObject go3;
	public GameObject go4;

	void Start () {
	
	}

	public void gkjkv ( ) {
		go1.SetActive(false);
		go2.SetActive(false);
		go3.SetActive(true);
		go4.SetActive(true);

	}
}
