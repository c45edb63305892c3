/*
 * Runs the end-of-match screen. Start shows ads, reads Winner and GameType from PlayerPrefs and
 * plays a win or lose clip. It then lays out the buttons, a cup and the winner's flag above a
 * strip of AdsHeight pixels. Update turns a touch that ends on a button into a scene load. The
 * Play button is laid out only when GameType 1 was won by player 1. isFree stops a second press
 * once one has been handled.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WinScrControl : MonoBehaviour
	{public GUITexture Cup;
	public GUITexture RedFlag;
	public GUITexture BlueFlag;
	public GUITexture Replay;
	public GUITexture Play;
	public GUITexture Menu;
	/// <summary>
	/// AdsHeight is the pixel strip kept at the bottom; every button sits on it, and the cup and
	/// flag start above it.
	/// </summary>
	public int AdsHeight = 150; 
	public AudioClip Win;
	public AudioClip Lose;
	public AudioClip ButtonClick;
	bool isFree = true;
	public int Winner =0;
	public int GameType;

public virtual void Start ()
 	{	
		GameObject.Find("AdvertisementManager").GetComponent<AdvertisementManager>().ShowAds();
		// PlayerPrefs returns 0 for an unset key, so Winner and GameType then default to 1 and are
		// saved.
		if( PlayerPrefs.GetInt("Winner") == 0)
		{
			Winner = 1;
			PlayerPrefs.SetInt("Winner",1);
		}
		else Winner = PlayerPrefs.GetInt("Winner");
		if( PlayerPrefs.GetInt("GameType") == 0)
		{
			GameType = 1;
			PlayerPrefs.SetInt("GameType",1);
		}
		else GameType = PlayerPrefs.GetInt("GameType");
		
		int width = Screen.width;
		// One unit is the height divided by 5.5, for example 110 pixels at 605 high; buttons are
		// one unit square, and the cup and flag are three.
		float size = Screen.height/5.5f;
		// GameType 2 always plays the win clip, while GameType 1 plays it only when Winner is 1.
		if(GameType == 2 || (GameType == 1 && Winner == 1))
		{audio.clip = Win;
		audio.Play();}
		else{
		audio.clip=Lose;
		audio.Play();
		}
		Rect inset;
		// Replay, Play and Menu span -1.75 to +1.75 units around the centre with 0.25-unit gaps;
		// for example, width 1280 and unit 110 give x values of 447.5, 585 and 722.5.
		if(GameType == 1 && Winner == 1)
			{
				float buttonWidth = size;
				inset = Play.pixelInset;
				inset.width = buttonWidth;
				Play.pixelInset = inset;
				inset = Play.pixelInset;
				inset.height = buttonWidth;
				Play.pixelInset = inset;
				float buttonX = width/2f-size*.5f;
				inset = Play.pixelInset;
				inset.x = buttonX;
				Play.pixelInset = inset;
				int menuY = AdsHeight;
				inset = Play.pixelInset;
				inset.y = menuY;
				Play.pixelInset = inset;

				buttonWidth = size;
				inset = Replay.pixelInset;
				inset.width = buttonWidth;
				Replay.pixelInset = inset;
				inset = Replay.pixelInset;
				inset.height = buttonWidth;
				Replay.pixelInset = inset;
				buttonX = width/2f-size*1.75f;
				inset = Replay.pixelInset;
				inset.x = buttonX;
				Replay.pixelInset = inset;
				menuY = AdsHeight;
				inset = Replay.pixelInset;
				inset.y = menuY;
				Replay.pixelInset = inset;

				buttonWidth = size;
				inset = Menu.pixelInset;
				inset.width = buttonWidth;
				Menu.pixelInset = inset;
				inset = Menu.pixelInset;
				inset.height = buttonWidth;
				Menu.pixelInset = inset;
				buttonX = width/2f+size*.75f;
				inset = Menu.pixelInset;
				inset.x = buttonX;
				Menu.pixelInset = inset;
				menuY = AdsHeight;
				inset = Menu.pixelInset;
				inset.y = menuY;
				Menu.pixelInset = inset;
				}
			else
			{
			float buttonWidth = size;
			inset = Replay.pixelInset;
			inset.width = buttonWidth;
			Replay.pixelInset = inset;
			inset = Replay.pixelInset;
			inset.height = buttonWidth;
			Replay.pixelInset = inset;
			// The two buttons span -1.125 to +1.125 units around the centre, with a 0.25-unit gap
			// between them.
			float buttonX = width/2f-size*1.125f;
			inset = Replay.pixelInset;
			inset.x = buttonX;
			Replay.pixelInset = inset;
			int menuY = AdsHeight;
			inset = Replay.pixelInset;
			inset.y = menuY;
			Replay.pixelInset = inset;
	
			buttonWidth = size;
			inset = Menu.pixelInset;
			inset.width = buttonWidth;
			Menu.pixelInset = inset;
			inset = Menu.pixelInset;
			inset.height = buttonWidth;
			Menu.pixelInset = inset;
			buttonX = width/2f+size*.125f;
			inset = Menu.pixelInset;
			inset.x = buttonX;
			Menu.pixelInset = inset;
			menuY = AdsHeight;
			inset = Menu.pixelInset;
			inset.y = menuY;
			Menu.pixelInset = inset;
			}

		float Cupsize = size*3;
		inset = Cup.pixelInset;
		inset.width = Cupsize;
		Cup.pixelInset = inset;
		inset = Cup.pixelInset;
		inset.height = Cupsize;
		Cup.pixelInset = inset;
		// The cup spans -2 to +1 units from the centre, 1.1 units above AdsHeight, so it overlaps
		// the flag, which starts at the centre.
		float Cupx = width/2f-size*2;
		inset = Cup.pixelInset;
		inset.x = Cupx;
		Cup.pixelInset = inset;
		float Cupy = AdsHeight + size*1.1f;
		inset = Cup.pixelInset;
		inset.y = Cupy;
		Cup.pixelInset = inset;
		GUITexture target = null;

		// Winner 1 shows the red flag; any other value shows the blue one.
		if(Winner == 1) target = RedFlag;
		else target = BlueFlag;

		float targetsize = size*3;
		inset = target.pixelInset;
		inset.width = targetsize;
		target.pixelInset = inset;
		inset = target.pixelInset;
		inset.height = targetsize;
		target.pixelInset = inset;
		float targetx = width/2f;
		inset = target.pixelInset;
		inset.x = targetx;
		target.pixelInset = inset;
		float targety =AdsHeight + size * 1.3f;
		inset = target.pixelInset;
		inset.y = targety;
		target.pixelInset = inset;

		
		// BGM_State 1 mutes this screen's audio, including the win or lose clip already started.
		if(PlayerPrefs.GetInt("BGM_State") == 1)audio.mute = true;
	}

public virtual void Update () 
	{
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel(0);
			}	
		// Only the first touch is read, and a button acts only on the frame in which that touch
		// ends over it.
		if (Input.touchCount > 0 && isFree) {
		Touch  currentTouch = Input.GetTouch(0);
			if( Replay.HitTest(currentTouch.position))
			{
				if(currentTouch.phase == TouchPhase.Ended){ 
				// Clearing isFree before the load blocks presses in any later frame.
				isFree = false;
				StartCoroutine(anim(Replay));
				// Replay loads Level01 for GameType 1 and Level02 for any other type.
				if (GameType == 1)Application.LoadLevel("Level01");
				else Application.LoadLevel("Level02");}
			}
			else if( Play.HitTest(currentTouch.position))
			{
				if(currentTouch.phase == TouchPhase.Ended){
				isFree = false;
				StartCoroutine(anim(Play));
				int tempCurLev = PlayerPrefs.GetInt("CurrentLevel");
				// CurrentLevel advances only while it is below 24, so it stops at 24.
				if(tempCurLev < 24 )PlayerPrefs.SetInt("CurrentLevel",tempCurLev+1);
				Application.LoadLevel("Level01");}
			}
			else if( Menu.HitTest(currentTouch.position))
			   { if(currentTouch.phase == TouchPhase.Ended){ 
				isFree = false;
				StartCoroutine(anim(Menu));
				Application.LoadLevel("MainMenu");}
			   }		
						
			}
	}
	

/// <summary>
/// Plays the click, then grows the button to 1.4 times its width and height. It shifts the button
/// left and down by 0.2 of the old width so it grows around its centre, then waits half a second.
/// For example, 110 becomes 154, moved by 22.
/// </summary>
public virtual System.Collections.IEnumerator anim(GUITexture btn)
	{
	audio.clip = ButtonClick;
	audio.Play();
	int size = (int)btn.pixelInset.width;
	Vector3 v3 = btn.transform.position;
	v3.z = 1;
	btn.transform.position = v3;
	float sizeRel = size*1.4f;
	Rect tmp = btn.pixelInset;
	tmp.width = sizeRel;
	btn.pixelInset = tmp;
	
	sizeRel = size*1.4f;
	tmp = btn.pixelInset;
	tmp.height = sizeRel;
	btn.pixelInset = tmp;

	float valX = btn.pixelInset.x - 0.2f*size;
	tmp = btn.pixelInset;
	tmp.x = valX;
	btn.pixelInset = tmp;
	
	float valY = btn.guiTexture.pixelInset.y - 0.2f*size;
	tmp = btn.guiTexture.pixelInset;
	tmp.y = valY;
		btn.guiTexture.pixelInset = tmp;
	yield return new WaitForSeconds(0.5f);
	}
}
