// The host's part: the level scene built in code, as the scene file would hold it. Inspector textures
// and sounds are blank placeholders named after their field.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the whole level scene in code through Build, which uses Place for every positioned
/// object, Prefab for the trigger prefabs, Pool for the tree pools and Fill to give HUD components
/// their textures and sounds.
/// </summary>
public static class LevelScene
{
	/// <summary>
	/// Sizes the per-level arrays on the compass; three, the same count as GameCore's level table.
	/// </summary>
	const int LEVELS = 3;
	const int WAYPOINTS = 5;

	public static void Build()
	{
		// LevelCore, SoundClass and HUD_EndLevel all sit on this one object, which the shared
		// GetComponent lookups below rely on.
		GameObject hud = new GameObject("HUD");
		// First, so the failure screen and the Google Play prompt lay out around its ad.
		hud.AddComponent<Advertisement>();
		// SoundClass.Start fetches its AudioSource with GetComponent, so the source has to be on
		// the same object.
		hud.AddComponent<AudioSource>();
		Fill(hud.AddComponent<SoundClass>());
		LevelCore core = hud.AddComponent<LevelCore>();
		hud.AddComponent<LevelClock>();
		// LevelCore.ShowEndLevel finds this component through GetComponent on its own instance, so
		// it must stay on the HUD object.
		Fill(hud.AddComponent<HUD_EndLevel>());
		Fill(hud.AddComponent<HUD_Gearbox>());
		Fill(hud.AddComponent<HUD_HealthBar>());
		// Fill returns the component it is given, so the depth can be set on the same line.
		Fill(hud.AddComponent<SelfBanner>()).depth = -2;
		hud.AddComponent<AndroidPlugin>();
		Fill(Place("Failed", hud, 0, 0, 0).AddComponent<HUD_Failed>());

		// The truck is a child, at local origin, of a separate root object also named Truck.
		GameObject truck = Place("Truck", new GameObject("Truck"), 0, 0, 0);
		Car car = truck.AddComponent<Car>();
		// Car.BlockCar and UnlockCar read gameObject.rigidbody, so the truck needs this body.
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<BoxCollider>();
		Place("truck_top", truck, 0, 1, 0);
		// As a child of the truck, the camera stays 3 up and 8 behind it; LevelCore keeps it to
		// swap with the conveyor camera.
		core.truckCamera = Place("TruckCamera", truck, 0, 3, -8).AddComponent<Camera>();

		Compass compass = Place("Compass", truck, 0, 3, 0).AddComponent<Compass>();
		compass.cam = core.truckCamera;
		compass.checkpoint_prefab = Prefab("checkpoint");
		compass.meta_prefab = Prefab("meta");
		compass.super_checkpoint_prefab = Prefab("super_checkpoint");
		// Each of these arrays is indexed by level and filled once per level in the loop below.
		compass.waypointArray = new GameObject[LEVELS];
		compass.medicalSuperPointId = new int[LEVELS];
		compass.medicalTentPosition = new Transform[LEVELS];
		compass.medicopterPosition = new Transform[LEVELS];
		for (int level = 0; level < LEVELS; level++)
		{
			// The circuit runs towards the origin; the compass drives it in reverse, along +z.
			GameObject circuit = Place("Level" + level, null, level * 1000, 0, 0);
			circuit.AddComponent<WaypointCircuit>();
			// Waypoint i sits at local z (4 - i) * 100, so Waypoint0 is at z 400 and Waypoint4 at
			// 0; circuit 2 is offset to x 2000.
			for (int i = 0; i < WAYPOINTS; i++)
				Place("Waypoint" + i, circuit, 0, 0, (WAYPOINTS - 1 - i) * 100);
			circuit.SetActive(false);
			compass.waypointArray[level] = circuit;
			compass.medicalSuperPointId[level] = 2;
			// For level 1 the tent is at (1030, 0, 200) and the medicopter at (1060, 0, 200), both
			// root objects outside the circuit.
			compass.medicalTentPosition[level] = Place("MedicalTent" + level, null, level * 1000 + 30, 0, 200).transform;
			compass.medicopterPosition[level] = Place("Medicopter" + level, null, level * 1000 + 60, 0, 200).transform;
			compass.medicalTentPosition[level].gameObject.SetActive(false);
			compass.medicopterPosition[level].gameObject.SetActive(false);
		}

		GameObject conveyorObject = Place("Conveyor", null, 20, 0, 50);
		Conveyor conveyor = conveyorObject.AddComponent<Conveyor>();
		Fill(conveyorObject.AddComponent<HUD_Dump>());
		conveyor.truck = car;
		// The truck's markers sit 3 units ahead of and behind its centre along its local z, as the
		// conveyor's do below.
		conveyor.truckFrontCheckPoint = Place("TruckFront", truck, 0, 0, 3);
		conveyor.truckBackCheckPoint = Place("TruckBack", truck, 0, 0, -3);
		conveyor.frontCheckPoint = Place("ConveyorFront", conveyorObject, 0, 0, 3);
		conveyor.backCheckPoint = Place("ConveyorBack", conveyorObject, 0, 0, -3);
		// The cargo gets its body and collider before Host.MakePrefab is called, in the same order
		// Prefab uses.
		conveyor.cargoPrefab = new GameObject("Cargo");
		conveyor.cargoPrefab.AddComponent<Rigidbody>();
		conveyor.cargoPrefab.AddComponent<BoxCollider>();
		Host.MakePrefab(conveyor.cargoPrefab);
		GameObject dropZone = Place("ConveyorCheckpoint", conveyorObject, 8, 0, 0);
		// A trigger collider, so the truck entering it raises trigger messages rather than a
		// collision.
		dropZone.AddComponent<BoxCollider>().isTrigger = true;
		dropZone.AddComponent<ConveyorCheckpoint>().conveyor = conveyor;
		// It starts disabled so only the truck camera is active until
		// LevelCore.ActiveConveyorCamera swaps the two.
		core.conveyorCamera = Place("ConveyorCamera", conveyorObject, 0, 10, -10).AddComponent<Camera>();
		core.conveyorCamera.enabled = false;

		// Offset by half its 1000 x 1000 size, the terrain spans -500 to 500 in x and z, centred
		// on the origin.
		GameObject terrainObject = Place("Terrain", null, -500, 0, -500);
		Terrain terrain = terrainObject.AddComponent<Terrain>();
		terrain.terrainData = new TerrainData { size = new Vector3(1000, 100, 1000), treeInstances = new TreeInstance[8] };
		// Tree positions are fractions of the terrain size, and prototype i % 4 gives each of the
		// four types two trees; i = 3 gives x 0.4, z 0.6, world (-100, 0, 100), prototype 3.
		for (int i = 0; i < 8; i++)
			terrain.terrainData.treeInstances[i] = new TreeInstance { position = new Vector3(0.1f * (i + 1), 0, 0.4f + i % 2 * 0.2f), prototypeIndex = i % 4 };
		TreeCreator trees = new GameObject("Trees").AddComponent<TreeCreator>();
		trees.ter = terrain;
		trees.car = truck;
		trees.cam = core.truckCamera;
		// Each pool root sits 100 below the terrain.
		trees.obj1Array = Pool(trees.obj1root = Place("TreePool1", null, 0, -100, 0));
		trees.obj2Array = Pool(trees.obj2root = Place("TreePool2", null, 0, -100, 0));
		trees.obj3Array = Pool(trees.obj3root = Place("TreePool3", null, 0, -100, 0));
		trees.obj4Array = Pool(trees.obj4root = Place("TreePool4", null, 0, -100, 0));

		Place("Detector", null, 0, 0, 250).AddComponent<Detector>();
	}

	/// <summary>
	/// The parent is set before localPosition, so the coordinates are an offset from the parent;
	/// with a null parent they are the world position.
	/// </summary>
	static GameObject Place(string name, GameObject parent, float x, float y, float z)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent == null ? null : parent.transform;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.AddComponent<BoxCollider>().isTrigger = true;
		Host.MakePrefab(prefab);
		return prefab;
	}

	/// <summary>Two tree models a pool, as many as the terrain has trees of each type.</summary>
	static GameObject[] Pool(GameObject root)
	{
		Place(root.name + "Tree0", root, 0, 0, 0);
		Place(root.name + "Tree1", root, 0, 0, 0);
		return new GameObject[2];
	}

	/// <summary>
	/// Fills the public fields of T that are still null: any field a Texture2D can be assigned to
	/// gets a 256 x 256 texture, and any AudioClip field a clip, each named after the field.
	/// </summary>
	static T Fill<T>(T component) where T : Component
	{
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			// Values already set are kept; value-type fields box to a non-null value and are
			// skipped too.
			if (field.GetValue(component) != null)
				continue;
			// IsAssignableFrom also matches fields declared as Texture or Object, while clips need
			// the exact AudioClip type.
			if (field.FieldType.IsAssignableFrom(typeof(Texture2D)))
				field.SetValue(component, new Texture2D(256, 256) { name = field.Name });
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(component, new AudioClip { name = field.Name });
		}
		return component;
	}
}
