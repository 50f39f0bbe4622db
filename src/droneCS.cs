/*
 * Drives the drone's lift, propeller spin, motor sound and battery bar. acceleration sets accel; a
 * 12 ms timer turns accel into upward force, volume, pitch and propeller rotation scaled by stop;
 * a 0.7 s timer drains the battery in step with accel/accelMax and, once it is empty, sets stop to
 * 0.1 so lift and spin fall to a tenth.
 */
using UnityEngine;
using UnityEngine.UI;

public class droneCS : MonoBehaviour {

	public Transform heliceFL;
	public Transform heliceFR;
	public Transform heliceRL;
	public Transform heliceRR;
	public float alpha;
	public float accel;
	public float accelMax;
	public float angle;
	public float angle2;
	public Rigidbody Gameobject1;
	public float coeffBatt;
	public GameObject MAT2;


	public AudioSource audio;

	public float rendu;
	public bool enROUTE;
	public float stop;
	
	public float barDisplay;
	public Texture2D emptyTex;
	public Texture2D fullTex;
	public Vector2 pos = new Vector2(20,40);
	public Vector2 size = new Vector2(60,20);

	void Start () {
		InvokeRepeating ("active", 0, 0.012f);
	    InvokeRepeating ("batt", 0, 0.7f);
		audio = GetComponent<AudioSource> ();

		rendu = 0;
	}
	

	private void active () {

		// Volume grows with the square of accel; an accel of about 14.56 reaches full volume 1.
		audio.volume = ((accel*accel)/212); 
		Gameobject1.AddRelativeForce (0, 1 * accel * stop, 0 , ForceMode.Force);
		audio.pitch = ((accel * stop) / 33) + 1.2f;
		// Spin per call is stop*accel*212/accelMax degrees, so full throttle on a charged battery
		// turns each propeller 212 degrees.
		heliceFL.Rotate(0, (( stop* (accel*212) / accelMax) ) , 0);
		heliceFR.Rotate (0, ((stop *(accel*212) / accelMax)) , 0);
		heliceRL.Rotate(0, (( stop * (accel*212) / accelMax)) , 0);
		heliceRR.Rotate (0, ((stop * (accel*212) / accelMax)), 0);
		
	}

	public void acceleration ( float newspeed) {

		 accel = newspeed;
	}

void  OnGUI (){
		GUI.BeginGroup (new Rect(pos.x,pos.y,size.x,size.y));
		GUI.Box (new Rect(0,0, size.x, size.y), emptyTex);
		// The inner group clips the full texture to barDisplay of the width, so 0.25 shows a
		// quarter of the bar.
		GUI.BeginGroup (new Rect(0,0, size.x*barDisplay, size.y));
		GUI.Box (new Rect(0,0, size.x, size.y) , fullTex);
		GUI.EndGroup();
		GUI.EndGroup();
	}

	void batt () {

		// rendu only grows, so charge only falls; with coeffBatt 0.01 at full throttle it empties
		// after 100 ticks, about 70 s.
		rendu = rendu + accel/accelMax*coeffBatt;
		barDisplay = 1 - rendu;
		if (barDisplay <= 0) {
				
			enROUTE = false;
		} else {
			enROUTE = true;
		}
		if (enROUTE == true) {
			stop = 1;
		}
		if (enROUTE == false) {
			stop = 0.1f;
		}

		}








}
