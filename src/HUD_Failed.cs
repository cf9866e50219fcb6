using UnityEngine; 

public class HUD_Failed : HUD_Failed_Settings 
{	
	// Use this for initialization
	private void Start ()
	{
        CalculateRects();
	}
	
	
	// Update is called once per frame
	private void Update ()
	{
	}
	
	
	//Functions --------------------------------
	public void Show ()
	{
	    // Failure shows banner 1, while completion shows banner 2; Hide clears both.
	    visible = true;
		
		Advertisement.ShowBanner1();
		Advertisement.showAdAfterClick();
	}
	//Show
	
	
	//Functions --------------------------------
	public void Hide ()
	{
	    visible = false;
		
		Advertisement.HideBanner1();
		Advertisement.HideBanner2();
	}
	//Hide
}
