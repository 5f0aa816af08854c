using UnityEngine;

public class LookAtBehaviour : MonoBehaviour
{
	public Transform Target;

	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
		// Without a target the object keeps its last facing instead of throwing.
		if (Target != null)
			transform.LookAt(Target);
	}
}
