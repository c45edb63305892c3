/*
 * Drives two player objects by touch, setting each one's rigidbody velocity toward a touch on its
 * side of the screen. That touch is clamped to the player's horizontal range. Start computes
 * world-space ranges from the main camera and places both players a tenth of the width in from
 * their edges at mid height. FixedUpdate re-reads every touch each physics step.
 */
using UnityEngine;

[System.Serializable]
public class TwoPlayersControl : MonoBehaviour {
	
	public GameObject player1;
	public GameObject player2;
	
	/// <summary>
	/// World-space horizontal limits for player1; only x is compared.
	/// </summary>
	private Vector2 max1_pos;
	private Vector2 min1_pos;
	private float middleLine1_x;
	
	
	private Vector2 max2_pos;
	private Vector2 min2_pos;
	private float middleLine2_x;

	public void Start () {
		max1_pos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2,0,0));
		min1_pos=Camera.main.ScreenToWorldPoint(new Vector3(0,0,0));
		// Touches left of this line, half a unit short of screen centre, belong to player1.
		// Touches between it and middleLine2_x move neither player.
		middleLine1_x=max1_pos.x-0.5f;
		
		// Player1's target range stops 1.9 units before the centre.
		max1_pos.x -= 1.9f;
		min1_pos.x += 0f;
		
		
		max2_pos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0));
		min2_pos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2,0,0));
		middleLine2_x=min2_pos.x+0.5f;
		
		max2_pos.x += 0.3f;
		min2_pos.x += 1.9f;
		
		// set init position
		
		float x1=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/10f,0,0)).x;
		Vector3 v1=player1.transform.position;
		v1.x=x1;
		player1.transform.position=v1;
		
		float y1=Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height/2f,0)).y;
		v1=player1.transform.position;
		v1.y=y1;
		player1.transform.position=v1;
		
		float x2=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width-Screen.width/10f,0,0)).x;
		Vector3 v2=player2.transform.position;
		v2.x=x2;
		player2.transform.position=v2;
		
		float y2=Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height/2f,0)).y;
		v2=player2.transform.position;
		v2.y=y2;
		player2.transform.position=v2;
	}
	
	public void FixedUpdate () {
		if(Input.touchCount==0)
		{
			player1.rigidbody2D.velocity=Vector2.zero;
			player2.rigidbody2D.velocity=Vector2.zero;
			
		}
		else
		{
			// Velocities are reset each step, so a player with no touch on its side stops.
			player1.rigidbody2D.velocity=Vector2.zero;
			player2.rigidbody2D.velocity=Vector2.zero;
			// If several touches fall on one side, the last one processed sets that player's
			// velocity.
			for(int i=0;i<Input.touchCount;i++)
			{
				
				Touch t=Input.GetTouch(i);
				
				Vector2 pos=Camera.main.ScreenToWorldPoint(t.position);
				
				
				if(pos.x<middleLine1_x)
				{
				   if(pos.x>max1_pos.x)
				   {
					     pos.x=max1_pos.x;
						 player1.rigidbody2D.velocity=Vector2.zero;
				   }
				   else if(pos.x<min1_pos.x)
				   {
						 pos.x=min1_pos.x; 
						 player1.rigidbody2D.velocity=Vector2.zero;
				   }
				
				   // Velocity is fifty times the offset to the clamped touch, shifted one unit
				   // right, or left for player2. A touch 0.2 units right of player1 gives an x
				   // velocity of 60.
				   Vector2 dir=pos-(Vector2)player1.transform.position+Vector2.right;
				   player1.rigidbody2D.velocity=dir*50;
				}
				else if(pos.x>middleLine2_x)
				{
					
					if(pos.x>max2_pos.x)
				   {
					     pos.x=max2_pos.x;
						 player2.rigidbody2D.velocity=Vector2.zero;
				   }
				   else if(pos.x<min2_pos.x)
				   {
						 pos.x=min2_pos.x; 
						 player2.rigidbody2D.velocity=Vector2.zero;
				   }
				
				   Vector2 dir=pos-(Vector2)player2.transform.position-Vector2.right;
				   player2.rigidbody2D.velocity=dir*50;
					
				}
			}
			
		}
	}
}
