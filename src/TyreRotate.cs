using UnityEngine;

public class TyreRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// 300 degrees a second, which is 10 a frame at 30 frames a second, and none while paused.
		transform.Rotate (300f * Time.deltaTime, 0, 0);
	}
}
