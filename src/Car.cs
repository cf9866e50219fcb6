using UnityEngine;

/// <summary>
/// The truck. GEAR_ID is the gear it drives in: 1 forward, -1 reverse.
/// </summary>
public class Car : MonoBehaviour
{
	public static int GEAR_ID = 1;
	
	/// <summary>
	/// Holds the truck still: its body stops and turns kinematic until UnlockCar.
	/// </summary>
	public void BlockCar()
	{
		Rigidbody body = gameObject.rigidbody;
		body.velocity = Vector3.zero;
		body.angularVelocity = Vector3.zero;
		body.isKinematic = true;
	}
	
	public void UnlockCar()
	{
		gameObject.rigidbody.isKinematic = false;
	}
}
