using UnityEngine;

[System.Serializable]
public class RulesControl : MonoBehaviour {

	public GUITexture RulesText;
	public GUITexture backBtn;

	public void Start () {
		
		float buttonheight=Screen.height/14f;
		float panelheight=buttonheight*9;
		
		Rect r=RulesText.pixelInset;
		r.height=panelheight;
		RulesText.pixelInset = r;
		
		int width=Screen.width;
		r=RulesText.pixelInset;
		r.width=width;
		RulesText.pixelInset = r;
		
		int x=0;
		r=RulesText.pixelInset;
		r.x=x;
		RulesText.pixelInset = r;
		
		float y=Screen.height-9*(buttonheight);
		r=RulesText.pixelInset;
		r.y=y;
		RulesText.pixelInset = r;
		
		float height=2*buttonheight;
		r=backBtn.pixelInset;
		r.height=height;
		backBtn.pixelInset = r;
		
		float width1=buttonheight*8;
		r=backBtn.pixelInset;
		r.width=width1;
		backBtn.pixelInset = r;
		
		float x1=Screen.width/2f-4*buttonheight;
		r=backBtn.pixelInset;
		r.x=x1;
		backBtn.pixelInset = r;
		
		float y1=Screen.height-11*buttonheight;
		r=backBtn.pixelInset;
		r.y=y1;
		backBtn.pixelInset = r;
	
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetKey(KeyCode.Escape))
			Application.LoadLevel("MainMenu");
		
		if(Input.touchCount!=0)
		{
			Touch t=Input.GetTouch(0);
			if(backBtn.HitTest(t.position) && t.phase==TouchPhase.Ended)
			{
				audio.Play();
				Application.LoadLevel("MainMenu");
			}
		}	
	}	
}
