/*
 * Scrolls a UI element sideways with a one-finger drag and keeps its anchored x between -600 and
 * 0.
 */
using UnityEngine;

public class TouchScroll : MonoBehaviour {
    public float speed = 1.0f;
    Vector2 rightEndPosition = new Vector2(-1, 0);
    Vector2 leftEndPosition = new Vector2(-599, 0);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

                // A drag moves the element only while x is strictly between -600 and 0.
                if (GetComponent<RectTransform>().anchoredPosition.x < 0)
                {
                    
                    if (GetComponent<RectTransform>().anchoredPosition.x > -600) {
                        transform.Translate(touchDeltaPosition.x * speed, 0, 0);
                    }
                }
            }
        }
       

        // A position pushed past either end is clamped to -1 or -599, just inside the range, so
        // the next drag can still move it.
        if (GetComponent<RectTransform> ().anchoredPosition.x > 0) {
            GetComponent<RectTransform> ().anchoredPosition = rightEndPosition;
        }

        if (GetComponent<RectTransform>().anchoredPosition.x < -600)
        {
            GetComponent<RectTransform>().anchoredPosition = leftEndPosition;
        }
    }
}
