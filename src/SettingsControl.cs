/*
 * Toggles music through AudioListener volume and pause, and vibration through VibrationManager. It
 * picks a winning score of 5, 10 or 15 with radio buttons and saves it to PlayerPrefs under
 * "WinningScore" before returning to the main menu. Start loads the stored score and lays
 * everything out on a grid of fourteen rows by twelve columns, and Update handles the first touch
 * each frame. The music and vibration toggles act at once, but the score stays only in the field
 * until Save is touched; Escape leaves without storing it.
 */
using UnityEngine;

[System.Serializable]
public class SettingsControl : MonoBehaviour {

	public GUIText Music_Text;
	public GUIText Vibration_Text;
	public GUIText WSC_Text;
	public GUIText Text_5;
	public GUIText Text_10;
	public GUIText Text_15;
	
	public GUITexture Music_Btn;
	public GUITexture Vibration_Btn;
	
	public GUITexture Radio5;
	public GUITexture Radio10;
	public GUITexture Radio15;

	public GUITexture Save_Btn;
	
	public Texture2D Music_ON;
	public Texture2D Music_OF;

	public Texture2D Vibration_ON;
	public Texture2D Vibration_OF;
	
	public Texture2D Selected;
	public Texture2D Unselected;
	
	public AudioClip ClickSound;
	/// <summary>
	/// Set to 5 by the constructor and replaced in Start by any stored nonzero value.
	/// </summary>
	public int WinningScore;
	    
	 public SettingsControl(){
	 	WinningScore=5;	
	 }	
		
	public void Start () {	
		
	// PlayerPrefs.GetInt returns 0 for a missing key, so 0 means no saved score and the default is
	// written out instead.
	if(PlayerPrefs.GetInt("WinningScore")!=0)
			WinningScore=PlayerPrefs.GetInt("WinningScore");
		else
			PlayerPrefs.SetInt("WinningScore",WinningScore);
		
		// Row and column units; a 1200x700 screen gives rows of 50 and columns of 100 pixels.
		float buttonheight=Screen.height/14f;
		float buttonwidth=Screen.width/12f;
		
		int fontsize=0;
		// select the best font all over the device!!!
		while(WSC_Text.GetScreenRect().height<buttonheight)
	    	WSC_Text.fontSize=++fontsize;
		
		// The size found for the heading is reused for the number labels, with the two toggle
		// captions at 80 percent; size 20 gives 16.
		Vibration_Text.fontSize=(int)(fontsize*0.8f);
		Music_Text.fontSize=(int)(fontsize*0.8f);
		Text_5.fontSize=fontsize;
		Text_10.fontSize=fontsize;
		Text_15.fontSize=fontsize;
		
		// Music caption at column 4 and vibration caption at column 8, both four rows below the
		// top.
		Vector2 v=Music_Text.pixelOffset;
		v.y=Screen.height-4*buttonheight;
		Music_Text.pixelOffset=v;
		
		v=Music_Text.pixelOffset;
		v.x=4*buttonwidth;
		Music_Text.pixelOffset=v;
		
		// Vibration
		
		v=Vibration_Text.pixelOffset;
		v.y=Screen.height-4*buttonheight;
		Vibration_Text.pixelOffset=v;
		
		v=Vibration_Text.pixelOffset;
		v.x=8*buttonwidth;
		Vibration_Text.pixelOffset=v;
		
		// Toggle buttons are two rows square and centred on their caption's column by taking off
		// one row. They fill the band from one to three rows below the top, above their caption.
		Rect r=Music_Btn.pixelInset;
		r.width=2*buttonheight;
		Music_Btn.pixelInset=r;
		
		r=Music_Btn.pixelInset;
		r.height=2*buttonheight;
		Music_Btn.pixelInset=r;
		
		r=Music_Btn.pixelInset;
		r.x=4*buttonwidth-buttonheight;
		Music_Btn.pixelInset=r;
		
		r=Music_Btn.pixelInset;
		r.y=Screen.height-3*buttonheight;
		Music_Btn.pixelInset=r;
		
		// Zero volume is the off state, the same test Update's toggle uses.
		if(AudioListener.volume==0)
			Music_Btn.texture=Music_OF;
		else
			Music_Btn.texture=Music_ON;
		
		// Vibration
		
		r=Vibration_Btn.pixelInset;
		r.width=2*buttonheight;
		Vibration_Btn.pixelInset=r;
		
		r=Vibration_Btn.pixelInset;
		r.height=2*buttonheight;
		Vibration_Btn.pixelInset=r;
		
		r=Vibration_Btn.pixelInset;
		r.x=8*buttonwidth-buttonheight;
		Vibration_Btn.pixelInset=r;
		
		r=Vibration_Btn.pixelInset;
		r.y=Screen.height-3*buttonheight;
		Vibration_Btn.pixelInset=r;
		
		// The button mirrors whatever VibrationManager currently reports.
		if(VibrationManager.GetIsActive())
			Vibration_Btn.texture=Vibration_ON;
		else
			Vibration_Btn.texture=Vibration_OF;
		
		// Heading centred on column 6, 5.5 rows below the top.
		v=WSC_Text.pixelOffset;
		v.x=6*buttonwidth;
		WSC_Text.pixelOffset=v;
		
		v=WSC_Text.pixelOffset;
		v.y=Screen.height-5.5f*buttonheight;
		WSC_Text.pixelOffset=v;
		
		// Radio buttons are 1.2 rows square and centred on columns 3, 6 and 9 by taking off 0.6
		// rows. All three sit 7.5 rows below the top.
		r=Radio5.pixelInset;
		r.width=1.2f*buttonheight;
		Radio5.pixelInset=r;
		
		r=Radio5.pixelInset;
		r.height=1.2f*buttonheight;
		Radio5.pixelInset=r;
		
		r=Radio5.pixelInset;
		r.x=3*buttonwidth-0.6f*buttonheight;
		Radio5.pixelInset=r;
		
		r=Radio5.pixelInset;
		r.y=Screen.height-7.5f*buttonheight;
		Radio5.pixelInset=r;
		
		r=Radio10.pixelInset;
		r.width=1.2f*buttonheight;
		Radio10.pixelInset=r;
		
		r=Radio10.pixelInset;
		r.height=1.2f*buttonheight;
		Radio10.pixelInset=r;
		
		r=Radio10.pixelInset;
		r.x=6*buttonwidth-0.6f*buttonheight;
		Radio10.pixelInset=r;
		
		r=Radio10.pixelInset;
		r.y=Screen.height-7.5f*buttonheight;
		Radio10.pixelInset=r;
		
		r=Radio15.pixelInset;
		r.width=1.2f*buttonheight;
		Radio15.pixelInset=r;
		
		r=Radio15.pixelInset;
		r.height=1.2f*buttonheight;
		Radio15.pixelInset=r;
		
		r=Radio15.pixelInset;
		r.x=9*buttonwidth-0.6f*buttonheight;
		Radio15.pixelInset=r;
		
		r=Radio15.pixelInset;
		r.y=Screen.height-7.5f*buttonheight;
		Radio15.pixelInset=r;
		
		// Any stored score other than 5 or 10 shows the 15 button as selected.
		if(WinningScore == 5)
		{
		   Radio5.texture=Selected;
		   Radio10.texture=Unselected;
		   Radio15.texture=Unselected;
		}
		else if(WinningScore == 10)
		{
		   Radio5.texture=Unselected;
		   Radio10.texture=Selected;
		   Radio15.texture=Unselected;
		}
		else
		{
		   Radio5.texture=Unselected;
		   Radio10.texture=Unselected;
		   Radio15.texture=Selected;
		}
		
		// Each number label starts one row to the right of its radio button's column.
		v=Text_5.pixelOffset;
		v.x=3*buttonwidth+buttonheight;
		Text_5.pixelOffset=v;
		
		v=Text_5.pixelOffset;
		v.y=Screen.height-7.5f*buttonheight;
		Text_5.pixelOffset=v;
		
		v=Text_10.pixelOffset;
		v.x=6*buttonwidth+buttonheight;
		Text_10.pixelOffset=v;
		
		v=Text_10.pixelOffset;
		v.y=Screen.height-7.5f*buttonheight;
		Text_10.pixelOffset=v;
		
		v=Text_15.pixelOffset;
		v.x=9*buttonwidth+buttonheight;
		Text_15.pixelOffset=v;
		
		v=Text_15.pixelOffset;
		v.y=Screen.height-7.5f*buttonheight;
		Text_15.pixelOffset=v;
		
		// Save button
		
		r=Save_Btn.pixelInset;
		r.width=buttonheight*8;
		Save_Btn.pixelInset = r;
		
		r=Save_Btn.pixelInset;
		r.height=2*buttonheight;
		Save_Btn.pixelInset=r;
		
		r=Save_Btn.pixelInset;
		r.x=6*buttonwidth-4*buttonheight;
		Save_Btn.pixelInset=r;
		
		r=Save_Btn.pixelInset;
		r.y=Screen.height-11*buttonheight;
		Save_Btn.pixelInset=r;
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(Input.GetKey(KeyCode.Escape))
			Application.LoadLevel("MainMenu");
		
		if(Input.touchCount!=0)
		{
			Touch t=Input.GetTouch(0);
			// Touching either the button or its caption counts. The action runs only in the Ended
			// phase, so a held finger toggles once.
			if(Music_Btn.HitTest(t.position)||Music_Text.HitTest(t.position))
			{
		   		if(t.phase==TouchPhase.Ended)
			    {
			        // Volume and pause change together; the click sound plays only when sound is
			        // being switched back on.
			        if(AudioListener.volume==0)
			        {
			           AudioListener.volume=1; 
				       AudioListener.pause=false;
				       Music_Btn.texture=Music_ON;
				       
				       audio.clip= ClickSound;
				       audio.Play();
			        }
			        else
			        {
			           AudioListener.volume=0;
			           AudioListener.pause=true;
			           Music_Btn.texture=Music_OF;
			        }
		        }
			}
			
			if(Vibration_Btn.HitTest(t.position)||Vibration_Text.HitTest(t.position))
			{
		   		if(t.phase==TouchPhase.Ended)
			    {
			        if(VibrationManager.GetIsActive())
			        {
			           VibrationManager.DisableVibration(); 
				       Vibration_Btn.texture=Vibration_OF;
			        }
			        else
			        {
			           VibrationManager.EnableVibration();
			           Vibration_Btn.texture=Vibration_ON;
			           // A 200 pulse gives immediate feedback that vibration is now on.
			           VibrationManager.StartVibration(200);
			        }
		        }
				
			}
			
			// The three radio handlers share one pattern: set the field, then show one Selected
			// texture and two Unselected.
			if(Radio5.HitTest(t.position)||Text_5.HitTest(t.position))
			{
			   if(t.phase==TouchPhase.Ended)
				{
				       audio.clip= ClickSound;
				       audio.Play();
				       WinningScore=5;
				       Radio5.texture=Selected;
				       Radio10.texture=Unselected;
				       Radio15.texture=Unselected;
				}
			}
			
			if(Radio10.HitTest(t.position)||Text_10.HitTest(t.position))
			{
			   if(t.phase==TouchPhase.Ended)
				{
				       audio.clip= ClickSound;
				       audio.Play();
				       WinningScore=10;
				       Radio5.texture=Unselected;
				       Radio10.texture=Selected;
				       Radio15.texture=Unselected;
				}
			}
			
			if(Radio15.HitTest(t.position)||Text_15.HitTest(t.position))
			{
			   if(t.phase==TouchPhase.Ended)
				{
				       audio.clip= ClickSound;
				       audio.Play();
				       WinningScore=15;
				       Radio5.texture=Unselected;  
				       Radio10.texture=Unselected;
				       Radio15.texture=Selected;
				}
			}
			
			if(Save_Btn.HitTest(t.position))
			{
				if(t.phase==TouchPhase.Ended)
				{
			 	    audio.clip= ClickSound;
				    audio.Play();
				    
				    // The only place the chosen score is persisted.
				    PlayerPrefs.SetInt("WinningScore",WinningScore);
					
					Application.LoadLevel("MainMenu");
				}
			}
		}	
	}		
}
