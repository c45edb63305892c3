/*
 * Each instance acts as a level button. When the first touch ends over its GUI texture, it plays a
 * sound, enlarges itself, and stores its object name as an integer under "CurrentLevel". It then
 * loads the "Level01" scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectLevel : MonoBehaviour {
	/// <summary>
	/// Cleared on the first accepted tap, so later frames ignore further touches.
	/// </summary>
	private bool isFree;
	
	public SelectLevel(){
		isFree=true;
	}
	
	// Use this for initialization
	public void Start () {
	}
		
	// Update is called once per frame
	public void Update () {
		if(Input.touchCount>0 && isFree)
		{
			Touch t=Input.GetTouch(0);
			if(guiTexture.HitTest(t.position) && t.phase==TouchPhase.Ended)
			{
				isFree=false;
				StartCoroutine(anim());
				// The object's name must be an integer string, or int.Parse throws.
				PlayerPrefs.SetInt("CurrentLevel",int.Parse(name));
				Application.LoadLevel("Level01");
				Resources.UnloadUnusedAssets();
			}
		}
	}
		
	public IEnumerator anim()
	{
		audio.Play();
		Vector3 v=transform.position;
		// The z value orders GUI elements, so 1 draws this one in front of those with smaller z.
		v.z=1;
		transform.position=v;
					
		// Scaling by 1.2 and moving left and down by 0.1 of the old width keeps the texture
		// centred; width 100 becomes 120 with x moved 10 left. Height is also taken from the
		// width.
		int width=(int)guiTexture.pixelInset.width;
		float wdt=width*1.2f;
		Rect r=guiTexture.pixelInset;
		r.width=wdt;
		guiTexture.pixelInset=r;
					
		float heg=width*1.2f;
		r=guiTexture.pixelInset;
		r.height=heg;
		guiTexture.pixelInset=r;
					
		float x=guiTexture.pixelInset.x-0.1f*width;
		r=guiTexture.pixelInset;
		r.x=x;
		guiTexture.pixelInset=r;
					
		float y=guiTexture.pixelInset.y-0.1f*width;
		r=guiTexture.pixelInset;
		r.y=y;
		guiTexture.pixelInset=r;
					
		yield return new WaitForSeconds(.5f);
	}
}
