/*
 * Plays a press animation when a touch is released over this GUITexture: it plays audio, moves the
 * object forward in z, enlarges the inset and shakes it sideways in four timed steps. It then
 * restores the inset cached in Start. isFree blocks another start until the coroutine finishes.
 */
using UnityEngine;
using System.Collections;

public class LockedLevel : MonoBehaviour {

	// Use this for initialization
	
	private bool isFree = true;
	private float X;
	private float Y;
	private float R;
	public float xScale = 0.2f;
	
	void Start () {
		// R is the starting width, and the height is also restored from it, so the texture always
		// ends as an R-by-R square.
		R = guiTexture.pixelInset.width;
		X = guiTexture.pixelInset.x;
		Y = guiTexture.pixelInset.y;
	}
	
	// Update is called once per frame
	 
	void Update () {
		if (Input.touchCount > 0 && isFree) {
			Touch touch = Input.GetTouch (0);
			if ((guiTexture.HitTest (touch.position)) && (touch.phase == TouchPhase.Ended)) {
				StartCoroutine(anim());
				isFree = false;
			}
		}
	}
	
	
	 public IEnumerator anim() {
                audio.Play();
		Vector3 pos = transform.position;
		pos.z = 1;
		transform.position = pos;
		
		Rect inset = guiTexture.pixelInset;
		inset.width = R * (1 + xScale);
		inset.height = R * (1 + xScale);
		// With R = 100 and xScale = 0.2 the inset becomes 120 by 120, shifted 20 left and 10 down;
		// d = 20, and the steps +20, -20, +20, -20 cancel out.
		inset.x = inset.x - xScale * R;
		inset.y = inset.y - xScale / 2.0f * R;
		guiTexture.pixelInset = inset;
		
		float d = xScale * R;
		
		for (int i = 0; i < 4; i++) {
			yield return new WaitForSeconds(0.05f);
			inset = guiTexture.pixelInset;
			if (i % 2 == 0) inset.x = inset.x + d;
			else inset.x = inset.x - d;
			guiTexture.pixelInset = inset;
		}
		
		pos = transform.position;
		pos.z = 0;
		transform.position = pos;
		inset = guiTexture.pixelInset;
		inset.width = R;
		inset.height = R;
		inset.x = X;
		inset.y = Y;
		guiTexture.pixelInset = inset;
		isFree = true;
	}
	

}
