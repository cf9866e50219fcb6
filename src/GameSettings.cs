/// <summary>
/// How the level is played: with the medical car, the level gets its super checkpoint, medical tent
/// and medicopter.
/// </summary>
public class GameSettings
{
	public static bool MEDICAL_CAR = false;
}
