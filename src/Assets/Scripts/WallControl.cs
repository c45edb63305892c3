/*
 * Lays out the arena's frame pieces, corners, lines, circles and goals at startup. Screen edges
 * and fractions of the screen size are converted to world points through mainCam, and only their x
 * or y is kept. The pieces are then nudged by fixed world offsets. The layout runs once in Start,
 * so it follows the screen size at load and is not redone later.
 */
using UnityEngine;

[System.Serializable]
public class WallControl : MonoBehaviour 
{
	public Camera mainCam;
	public Transform Top_Frame;
	public Transform Bottom_Frame;
	public Transform TL_Frame;
	public Transform TR_Frame;
	public Transform BL_Frame;
	public Transform BR_Frame;
	public Transform TL_Corner;
	public Transform TR_Corner;
	public Transform BL_Corner;
	public Transform BR_Corner;
	public Transform LeftLine;
	public Transform RightLine;
	public Transform TL_Cir;
	public Transform TR_Cir;
	public Transform BL_Cir;
	public Transform BR_Cir;
	public Transform LeftGoal;
	public Transform RightGoal;

public virtual void Start () 
	{
		// The top and bottom frames sit 0.19 world units inside the top and bottom edges, at x 0.
		Top_Frame.position = new Vector2(0,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y-0.19f);
		Bottom_Frame.position = new Vector2(0,mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).y+0.19f);
		// The side frame pieces sit 0.19 inside the left or right edge, with the top ones 0.1
		// above the top edge and the bottom ones 0.1 below the bottom edge.
		TL_Frame.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).x+0.19f,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y+0.1f);
		BL_Frame.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).x+0.19f,mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).y-0.1f);
		TR_Frame.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x-0.19f,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y+0.1f);
		BR_Frame.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x-0.19f,mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).y-0.1f);
		// The corners are inset 0.9 world units from both edges they touch.
		TL_Corner.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).x+0.9f,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y-0.9f);	
		TR_Corner.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x-0.9f,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y-0.9f);
		BL_Corner.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).x+0.9f,mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).y+0.9f);
		BR_Corner.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x-0.9f,mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).y+0.9f);
		// The lines split the width into thirds at world y 0; for example, on a 1200-pixel screen
		// they are at pixels 400 and 800.
		LeftLine.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width/3f,0,0)).x,0);
		RightLine.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width-Screen.width/3f,0,0)).x,0);
		// The circles sit 1/4.5 of the width from each side and a quarter of the height from the
		// top or bottom; for example, 1200x720 gives x 266.7 and 933.3, and y 540 and 180.
		TL_Cir.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width/4.5f,0,0)).x,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height-Screen.height/4f,0)).y);
		TR_Cir.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width-Screen.width/4.5f,0,0)).x,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height-Screen.height/4f,0)).y);
		BL_Cir.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width/4.5f,0,0)).x,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height/4f,0)).y);
		BR_Cir.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width-Screen.width/4.5f,0,0)).x,mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height/4f,0)).y);
		// The goals sit on the left and right screen edges at world y 0.
		LeftGoal.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).x,0);
		RightGoal.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x,0);
	}
}
