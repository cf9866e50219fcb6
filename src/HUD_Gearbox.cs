/*
 * Draws a two-state gear knob near the bottom-right of the screen and flips the sign of
 * Car.GEAR_ID when it is pressed, telling LevelCore and playing a sound. On Android it reads raw
 * touches and tracks one finger, so a held touch cannot toggle again; elsewhere it uses an IMGUI
 * button.
 */
using UnityEngine; 

public class HUD_Gearbox : MonoBehaviour 
{
	/// <summary>
	/// Initial x and y are offsets from the right and bottom screen edges in unscaled units; Start
	/// converts them to a top-left position.
	/// </summary>
	private Rect rect = new Rect(0, 495, 124, 460);
    private int gearId = 1;
	
	public bool visible = true;
	public float marginRight = 20;
    
    public Texture2D knob1Texture;
    public Texture2D knob2Texture;
    
    private float marginBottom;
    
    private int fingerId = -1;
    
	// Use this for initialization
	private void Start () 
	{
	    rect.width *= LevelSettings.getScaleY();
	    rect.height *= LevelSettings.getScaleY();
	    // At scale 1 on a 1920x1080 screen: x = 1920 - 0 - 124 - 20 = 1776 and y = 1080 - 495 -
	    // 460 - 0 = 125.
	    rect.x = Screen.width - rect.x * LevelSettings.getScaleY();
	    rect.y = Screen.height - rect.y * LevelSettings.getScaleY();
	    rect.x -= rect.width;
	    rect.y -= rect.height;
	    rect.x -= marginRight * LevelSettings.getScaleY();
	    rect.y -= marginBottom * LevelSettings.getScaleY();
	}
	
	
	// Update is called once per frame
	private void Update () 
	{
	}
	
	
	private void OnGUI () 
	{		
	    if (!visible) return;
        
        DrawTextures();        
        
        DrawButton();       
	}
	
	private void DrawTextures()
	{
        // Only 1 and -1 have a texture; any other gear value draws no knob.
        if (Car.GEAR_ID == 1)
        {
		    GUI.DrawTexture(rect, knob1Texture);
		}
		else if (Car.GEAR_ID == -1)
		{
		    GUI.DrawTexture(rect, knob2Texture);
		}
	}
	
	private void DrawButton()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			int fingerCount = Input.touchCount;
            
            // First frees the tracked finger if it lifted or was cancelled, so a new touch that begins
            // in the same frame can be accepted.
            for (int i = 0; i < fingerCount; i++)
            {
                Touch touch = Input.GetTouch(i);

                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    if (fingerId == touch.fingerId)
                    {
                        fingerId = -1;
                    }
                }
            }

            for (int i = 0; i < fingerCount; i++)
            {
                Touch touch = Input.GetTouch(i);

                if (touch.phase == TouchPhase.Began)
                {
                    if (fingerId == -1)
                    {
	                    // Touch positions count y from the bottom while GUI rects count from the
	                    // top, hence the flip. While a finger is tracked, further Began touches
	                    // are ignored, which also stops one touch toggling twice when OnGUI runs
	                    // several times in a frame.
	                    if (inRect(touch.position.x, Screen.height - touch.position.y, rect))
	                    {
	                        Car.GEAR_ID *= -1;
	                
	                        SoundClass.PlayGear();

	                        LevelCore.SetGear(Car.GEAR_ID);
	                        
	                        fingerId = touch.fingerId;
	                        break;	
	                    }						
					}
				}			
			}
		}
		else
		{		
	        if (GUI.Button(rect, ""))
	        {
	            Car.GEAR_ID *= -1;
	            
	            SoundClass.PlayGear();

	            LevelCore.SetGear(Car.GEAR_ID);
	        }		
		}
	}
	
	
	
    /// <summary>
    /// Uses strict comparisons, so a point on the rect's border counts as outside.
    /// </summary>
    private bool inRect(float px, float py, Rect rec)
    {
        //If out of bounds, return false
        if((px < rec.x + rec.width) && (px > rec.x) && (py < rec.y + rec.height) && (py> rec.y))
        {
            return true;
        }
        return false;
    }
	
    
    public int getGear()
    {
        return Car.GEAR_ID;
    }
}
