using UnityEngine;

/// <summary>
/// On a spawned checkpoint: when the truck drives into it, the compass moves on to the next waypoint
/// and this checkpoint goes.
/// </summary>
public class Waypoint : MonoBehaviour
{
	public Compass compass;
	
	void OnTriggerEnter(Collider other)
	{
		if (!other.gameObject.GetComponent<Car>())
		{
			return;
		}
		
		compass.SetNextWeyPoint();
		Destroy(gameObject);
	}
}
