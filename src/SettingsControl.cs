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
	public int WinningScore;
	    
	 public SettingsControl(){
	 	WinningScore=5;	
	 }	
		
	public void Start () {	
		
	if(PlayerPrefs.GetInt("WinningScore")!=0)
			WinningScore=PlayerPrefs.GetInt("WinningScore");
		else
			PlayerPrefs.SetInt("WinningScore",WinningScore);
		
		float buttonheight=Screen.height/14f;
		float buttonwidth=Screen.width/12f;
		
		int fontsize=0;
		// select the best font all over the device!!!
		while(WSC_Text.GetScreenRect().height<buttonheight)
	    	WSC_Text.fontSize=++fontsize;
		
		Vibration_Text.fontSize=(int)(fontsize*0.8f);
		Music_Text.fontSize=(int)(fontsize*0.8f);
		Text_5.fontSize=fontsize;
		Text_10.fontSize=fontsize;
		Text_15.fontSize=fontsize;
		
		float y=Screen.height-4*buttonheight;

		Vector2 v=Music_Text.pixelOffset;
		v.y=y;
		Music_Text.pixelOffset=v;
		
		float x=4*buttonwidth;
		v=Music_Text.pixelOffset;
		v.x=x;
		Music_Text.pixelOffset=v;
		
		// Vibration
		
		float y2=Screen.height-4*buttonheight;
		v=Vibration_Text.pixelOffset;
		v.y=y2;
		Vibration_Text.pixelOffset=v;
		
		float x2=8*buttonwidth;
		v=Vibration_Text.pixelOffset;
		v.x=x2;
		Vibration_Text.pixelOffset=v;
		
		float width1=2*buttonheight;
		
		Rect r=Music_Btn.pixelInset;
		r.width=width1;
		Music_Btn.pixelInset=r;
		
		float heg1=2*buttonheight;
		r=Music_Btn.pixelInset;
		r.height=heg1;
		Music_Btn.pixelInset=r;
		
		float x1=4*buttonwidth-buttonheight;
		r=Music_Btn.pixelInset;
		r.x=x1;
		Music_Btn.pixelInset=r;
		
		float y1=Screen.height-3*buttonheight;
		r=Music_Btn.pixelInset;
		r.y=y1;
		Music_Btn.pixelInset=r;
		
		if(AudioListener.volume==0)
			Music_Btn.texture=Music_OF;
		else
			Music_Btn.texture=Music_ON;
		
		// Vibration
		
		float width2=2*buttonheight;
		r=Vibration_Btn.pixelInset;
		r.width=width2;
		Vibration_Btn.pixelInset=r;
		
		float heg2=2*buttonheight;
		r=Vibration_Btn.pixelInset;
		r.height=heg2;
		Vibration_Btn.pixelInset=r;
		
		float x3=8*buttonwidth-buttonheight;
		r=Vibration_Btn.pixelInset;
		r.x=x3;
		Vibration_Btn.pixelInset=r;
		
		float y3=Screen.height-3*buttonheight;
		
		r=Vibration_Btn.pixelInset;
		r.y=y3;
		Vibration_Btn.pixelInset=r;
		
		if(VibrationManager.GetIsActive())
			Vibration_Btn.texture=Vibration_ON;
		else
			Vibration_Btn.texture=Vibration_OF;
		
		float x4=6*buttonwidth;
		v=WSC_Text.pixelOffset;
		v.x=x4;
		WSC_Text.pixelOffset=v;
		
		float y4=Screen.height-5.5f*buttonheight;
		v=WSC_Text.pixelOffset;
		v.y=y4;
		WSC_Text.pixelOffset=v;
		
		float width3=1.2f*buttonheight;
		r=Radio5.pixelInset;
		r.width=width3;
		Radio5.pixelInset=r;
		
		float heg3=1.2f*buttonheight;
		r=Radio5.pixelInset;
		r.height=heg3;
		Radio5.pixelInset=r;
		
		float x5=3*buttonwidth-0.6f*buttonheight;
		r=Radio5.pixelInset;
		r.x=x5;
		Radio5.pixelInset=r;
		
		float y5=Screen.height-7.5f*buttonheight;
		r=Radio5.pixelInset;
		r.y=y5;
		Radio5.pixelInset=r;
		
		float width4=1.2f*buttonheight;
		r=Radio10.pixelInset;
		r.width=width4;
		Radio10.pixelInset=r;
		
		float heg4=1.2f*buttonheight;
		r=Radio10.pixelInset;
		r.height=heg4;
		Radio10.pixelInset=r;
		
		float x6=6*buttonwidth-0.6f*buttonheight;
		r=Radio10.pixelInset;
		r.x=x6;
		Radio10.pixelInset=r;
		
		float y6=Screen.height-7.5f*buttonheight;
		r=Radio10.pixelInset;
		r.y=y6;
		Radio10.pixelInset=r;
		
		float width5=1.2f*buttonheight;
		r=Radio15.pixelInset;
		r.width=width5;
		Radio15.pixelInset=r;
		
		float heg5=1.2f*buttonheight;
		r=Radio15.pixelInset;
		r.height=heg5;
		Radio15.pixelInset=r;
		
		float x7=9*buttonwidth-0.6f*buttonheight;
		r=Radio15.pixelInset;
		r.x=x7;
		Radio15.pixelInset=r;
		
		float y7=Screen.height-7.5f*buttonheight;
		r=Radio15.pixelInset;
		r.y=y7;
		Radio15.pixelInset=r;
		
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
		
		float x8=3*buttonwidth+buttonheight;
		v=Text_5.pixelOffset;
		v.x=x8;
		Text_5.pixelOffset=v;
		
		float y8=Screen.height-7.5f*buttonheight;
		v=Text_5.pixelOffset;
		v.y=y8;
		Text_5.pixelOffset=v;
		
		float x9=6*buttonwidth+buttonheight;
		v=Text_10.pixelOffset;
		v.x=x9;
		Text_10.pixelOffset=v;
		
		float y9=Screen.height-7.5f*buttonheight;
		v=Text_10.pixelOffset;
		v.y=y9;
		Text_10.pixelOffset=v;
		
		float x10=9*buttonwidth+buttonheight;
		v=Text_15.pixelOffset;
		v.x=x10;
		Text_15.pixelOffset=v;
		
		float y10=Screen.height-7.5f*buttonheight;
		v=Text_15.pixelOffset;
		v.y=y10;
		Text_15.pixelOffset=v;
		
		// Save button
		
		float width6=buttonheight*8;
		r=Save_Btn.pixelInset;
		r.width=width6;
		Save_Btn.pixelInset = r;
		
		float heg6=2*buttonheight;
		r=Save_Btn.pixelInset;
		r.height=heg6;
		Save_Btn.pixelInset=r;
		
		float x11=6*buttonwidth-4*buttonheight;
		r=Save_Btn.pixelInset;
		r.x=x11;
		Save_Btn.pixelInset=r;
		
		float y11=Screen.height-11*buttonheight;
		r=Save_Btn.pixelInset;
		r.y=y11;
		Save_Btn.pixelInset=r;
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(Input.GetKey(KeyCode.Escape))
			Application.LoadLevel("MainMenu");
		
		if(Input.touchCount!=0)
		{
			Touch t=Input.GetTouch(0);
			if(Music_Btn.HitTest(t.position)||Music_Text.HitTest(t.position))
			{
		   		if(t.phase==TouchPhase.Ended)
			    {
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
			           VibrationManager.StartVibration(200);
			        }
		        }
				
			}
			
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
				    
				    PlayerPrefs.SetInt("WinningScore",WinningScore);
					
					Application.LoadLevel("MainMenu");
				}
			}
		}	
	}		
}
