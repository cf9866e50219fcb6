// Small working replacement for the standard assets' WaypointCircuit (outside code): the circuit's
// waypoints are its child transforms, in order.
using System.Collections.Generic;
using UnityEngine;

public class WaypointCircuit : MonoBehaviour
{
	public Transform[] Waypoints
	{
		get
		{
			List<Transform> waypoints = new List<Transform>();
			foreach (Transform child in transform)
				waypoints.Add(child);
			return waypoints.ToArray();
		}
	}
}
