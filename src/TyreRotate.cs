using UnityEngine;

public class TyreRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns a fixed 10 degrees each frame, so the spin speed depends on the frame rate.
		transform.Rotate (10f, 0, 0);
	}
}
