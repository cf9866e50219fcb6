/// <summary>
/// The level HUDs' name for the same reference-screen scale as Settings.
/// </summary>
public class LevelSettings : Settings
{
}
