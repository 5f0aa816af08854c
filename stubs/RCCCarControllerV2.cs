// Stand-in for the car-physics asset's controller (not the asset): it holds the fields that the
// game's scripts set; there are no wheels or physics, so nothing drives.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool engineRunning;
	public float maxspeed = 220f;
	public float maxEngineRPM = 7000f;
	public float engineTorque = 2500f;
	public float gasInput;
	public float brakeInput;

	/// <summary>
	/// Braking lets go of the gas.
	/// </summary>
	public void Braking()
	{
		gasInput = 0f;
	}
}
