/*
 * Lays out a rules panel and a back button in units of one fourteenth of the screen height. It
 * returns to the main menu on Escape, or when a touch on the back button ends.
 */
using UnityEngine;

[System.Serializable]
public class RulesControl : MonoBehaviour {

	public GUITexture RulesText;
	public GUITexture backBtn;

	public void Start () {
		
		// Every size and position below is a multiple of this unit, e.g. 100 pixels on a
		// 1400-pixel-high screen.
		float buttonheight=Screen.height/14f;
		
		// Rect is a struct, so each edit is made on a copy and written back; the panel spans the
		// full width and the top nine units.
		Rect r=RulesText.pixelInset;
		r.height=buttonheight*9;
		RulesText.pixelInset = r;
		
		r=RulesText.pixelInset;
		r.width=Screen.width;
		RulesText.pixelInset = r;
		
		r=RulesText.pixelInset;
		r.x=0;
		RulesText.pixelInset = r;
		
		r=RulesText.pixelInset;
		r.y=Screen.height-9*(buttonheight);
		RulesText.pixelInset = r;
		
		// Eight units wide, centred by taking four units off half the width, two units high, with
		// its bottom edge eleven units below the top.
		r=backBtn.pixelInset;
		r.height=2*buttonheight;
		backBtn.pixelInset = r;
		
		r=backBtn.pixelInset;
		r.width=buttonheight*8;
		backBtn.pixelInset = r;
		
		r=backBtn.pixelInset;
		r.x=Screen.width/2f-4*buttonheight;
		backBtn.pixelInset = r;
		
		r=backBtn.pixelInset;
		r.y=Screen.height-11*buttonheight;
		backBtn.pixelInset = r;
	
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetKey(KeyCode.Escape))
			Application.LoadLevel("MainMenu");
		
		if(Input.touchCount!=0)
		{
			Touch t=Input.GetTouch(0);
			// Only the first touch is checked, and it acts only when it ends over the button.
			if(backBtn.HitTest(t.position) && t.phase==TouchPhase.Ended)
			{
				audio.Play();
				Application.LoadLevel("MainMenu");
			}
		}	
	}	
}
