/*
 * Picks the waypoint set for the active level, reverses its order, places the parent object at the
 * first waypoint facing the second, and then spawns one checkpoint object at a time for the
 * current target. The shared index activeWeypointId selects the current target. SetNextWeyPoint
 * advances it and spawns the next object; it runs once from Start, and spawned objects get a
 * Waypoint component holding this compass. Update turns this object toward the current target
 * every frame. Passing the last waypoint requests the end-level screen. With MEDICAL_CAR set,
 * level-specific medical objects are activated and one chosen index gets a super checkpoint.
 */
using UnityEngine;

public class Compass : MonoBehaviour
{
	public Camera cam;
	public Transform[] activeWaypoint;
	public GameObject[] waypointArray;
	public GameObject waypoints;
	public GameObject checkpoint_prefab;
	public GameObject meta_prefab;
	public GameObject dust_storm_prefab;
	public GameObject super_checkpoint_prefab;

	private WaypointCircuit circuit;
	/// <summary>
	/// Index into activeWaypoint of the current target. Start's call to SetNextWeyPoint raises it
	/// from 0 to 1, so index 0 serves only as the start position.
	/// </summary>
	private int activeWeypointId = 0;
	public Transform[] medicalSuperPointPosition;
	public int[] medicalSuperPointId;
	public Transform[] medicalTentPosition;
	public Transform[] medicopterPosition;

	/// <summary>
	/// While true, Start reverses the circuit's order, so the circuit's last waypoint becomes the
	/// starting point.
	/// </summary>
	bool inverted = true;

	void Start()
	{
		// Level -1 falls back to the first set; any other level indexes waypointArray directly and
		// must be within its length.
		if( Settings.GetActiveLevel() == -1)
		{
			waypoints = waypointArray[0];
		}
		else
		{
			waypoints = waypointArray[ Settings.GetActiveLevel() ];
		}
		
		waypoints.SetActive(true);
		circuit = waypoints.GetComponentInChildren<WaypointCircuit>();
		activeWaypoint = circuit.Waypoints;

		// With four waypoints A,B,C,D, invArray becomes D,C,B,A, because slot i reads from index 3
		// - i.
		if (inverted)
		{
			int length = activeWaypoint.Length;
			Transform[] invArray = new Transform[length];
			for (int i = 0; i < length; i++)
			{
				invArray[i] = activeWaypoint[(length - 1) - i];
			}

			activeWaypoint = invArray;

		}

		// These steps need the final, possibly reversed, array. SetNextWeyPoint must run before
		// the first Update so that the target is index 1.
		SetStartPosition();
		HideCheckpoints();
		SetNextWeyPoint();

		if (GameSettings.MEDICAL_CAR)
		{
			AddMedicalTent();
			AddMedicopter();

		}

	}

	void SetStartPosition()
	{
		// Moves the parent rather than this object and aims it at waypoint 1, so at least two
		// waypoints are required.
		Transform trans = gameObject.transform.parent.gameObject.transform;
		trans.position = activeWaypoint[0].gameObject.transform.position;
		trans.LookAt(activeWaypoint[1], cam.transform.up);
	}

	void HideCheckpoints()
	{
		// Starts at 1 so the start waypoint stays visible; waypoints without a Renderer are
		// skipped.
		for (int i = 1; i < activeWaypoint.Length; i++)
		{

			Renderer renderer = activeWaypoint[i].gameObject.GetComponent<Renderer>();
			if (renderer)
			{
				renderer.enabled = false;
			}
		}


	}

	void Update()
	{

		if (activeWeypointId >= activeWaypoint.Length)
		{
			// dirty patch for auto player correct position
			return;
		}

		gameObject.transform.LookAt(activeWaypoint[activeWeypointId], cam.transform.up);

	}

	public void SetNextWeyPoint()
	{

		activeWeypointId++;

		// With five waypoints, the call that raises the index to 5 ends the level and spawns
		// nothing.
		if (activeWeypointId > activeWaypoint.Length - 1)
		{
			LevelCore.ShowEndLevel();

			return;
		}

		// The first spawn, at index 1 from Start, plays no sound.
		if (activeWeypointId > 1)
		{
			SoundClass.PlayStar(0f);
		}

		GameObject nextWaypoint;
		// The final waypoint gets the meta prefab instead of a checkpoint.
		if (activeWeypointId == activeWaypoint.Length - 1)
		{
			nextWaypoint = Instantiate(meta_prefab, activeWaypoint[activeWeypointId].gameObject.transform.position, activeWaypoint[activeWeypointId].gameObject.transform.rotation) as GameObject;
			Waypoint w = nextWaypoint.AddComponent<Waypoint>();
			w.compass = this;
		}
		else
		{
			if (GameSettings.MEDICAL_CAR)
			{
				// Level -1 uses slot 0 of medicalSuperPointId.
				int id = Settings.GetActiveLevel();
				if (id < 0)
				{
					id = 0;
				}

				// The super checkpoint is activated explicitly and gets no Waypoint component,
				// unlike the other spawned objects.
				if (medicalSuperPointId[id] == activeWeypointId)
				{
					nextWaypoint = Instantiate(super_checkpoint_prefab, activeWaypoint[activeWeypointId].gameObject.transform.position, activeWaypoint[activeWeypointId].gameObject.transform.rotation) as GameObject;
					nextWaypoint.SetActive(true);
				}
				else
				{
					nextWaypoint = Instantiate(checkpoint_prefab, activeWaypoint[activeWeypointId].gameObject.transform.position, activeWaypoint[activeWeypointId].gameObject.transform.rotation) as GameObject;
					Waypoint w = nextWaypoint.AddComponent<Waypoint>();
					w.compass = this;
				}
			}
			else
			{
				nextWaypoint = Instantiate(checkpoint_prefab, activeWaypoint[activeWeypointId].gameObject.transform.position, activeWaypoint[activeWeypointId].gameObject.transform.rotation) as GameObject;
				Waypoint w = nextWaypoint.AddComponent<Waypoint>();
				w.compass = this;
			}
		}
	}

	void AddMedicalTent()
	{
		Transform trans = null;

		// Levels 0 and -1 both use slot 0; for higher levels, an empty slot leaves trans null, so
		// nothing is activated.
		if (Settings.GetActiveLevel() > 0)
		{
			if (medicalTentPosition[Settings.GetActiveLevel()])
			{
				trans = medicalTentPosition[Settings.GetActiveLevel()];
			}
		}
		else
		{
			trans = medicalTentPosition[0];
		}

		if(trans)
		{
			trans.gameObject.SetActive(true); 
		}
	}

	void AddMedicopter()
	{
		Transform trans = null;

		if (Settings.GetActiveLevel() > 0)
		{
			trans = medicopterPosition[Settings.GetActiveLevel()];
		}
		else
		{
			trans = medicopterPosition[0];
		}

		if (trans)
		{
			trans.gameObject.SetActive(true);
		}
	}

	void AddDustStorm()
	{
		if (!dust_storm_prefab) return;
		
		// Integer Random.Range excludes its upper bound, so index runs from 0 to Length - 2 and
		// never picks the last waypoint.
		int length = activeWaypoint.Length - 1;
		int index = Random.Range(0, length);
		GameObject nextWaypoint = Instantiate(dust_storm_prefab, activeWaypoint[index].gameObject.transform.position, activeWaypoint[index].gameObject.transform.rotation) as GameObject;
		
	}
}
