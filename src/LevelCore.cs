using UnityEngine;

/// <summary>
/// The level's core: the truck's health, the gear, the two cameras and the level-complete screen.
/// The statics reach the scene's instance through INSTANCE, as Conveyor's do.
/// </summary>
public class LevelCore : MonoBehaviour
{
	public static float HEALTH = 1;
	
	public Camera truckCamera;
	public Camera conveyorCamera;
	
	private static LevelCore INSTANCE;
	
	void Start()
	{
		INSTANCE = this;
		HEALTH = 1;
	}
	
	public static void ShowEndLevel()
	{
		INSTANCE.GetComponent<HUD_EndLevel>().Show();
	}
	
	public static void ActiveConveyorCamera()
	{
		INSTANCE.truckCamera.enabled = false;
		INSTANCE.conveyorCamera.enabled = true;
	}
	
	public static void ActiveTruckCamera()
	{
		INSTANCE.conveyorCamera.enabled = false;
		INSTANCE.truckCamera.enabled = true;
	}
	
	public static void SetGear(int gear)
	{
		Car.GEAR_ID = gear;
	}
}
