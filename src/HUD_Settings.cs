using UnityEngine; 

public class HUD_Settings : MonoBehaviour 
{
	// The GUI depth the HUD draws at; lower is nearer the front.
	public int depth;
}
