/*
 * Gives layers 10 to 14 of this camera their own spherical culling distances at startup, so
 * objects on them stop rendering beyond five configurable ranges.
 */
using UnityEngine;

public class cameraDist : MonoBehaviour {
	public float distProche;
	public float distMoyenProche;
	public float distMoyen;
	public float distMoyenLoin;
	public float distLoin;
	
	
	void Start () {
		
		Camera cam = GetComponent<Camera> ();
		// One entry per layer, 32 in all; a zero entry leaves that layer at the far clip plane.
		// The array is reassigned after each entry, and the last assignment carries all five.
		float[] distances = new float[32];
		
		distances [10] = distProche;
		cam.layerCullSpherical = true;
		
		cam.layerCullDistances = distances;
		
		distances [11] = distMoyenProche;
		cam.layerCullSpherical = true;
		
		cam.layerCullDistances = distances;
		
		distances [12] = distMoyen; 
		cam.layerCullSpherical = true;
		
		cam.layerCullDistances = distances;
		
		distances [13] = distMoyenLoin;
		cam.layerCullSpherical = true;
		
		cam.layerCullDistances = distances;
		
		distances [14] = distLoin;
		cam.layerCullSpherical = true;
		
		cam.layerCullDistances = distances;
		
	}
}
