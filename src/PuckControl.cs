/*
 * Caps the puck's speed each physics step and reacts to hits with vibration and sound. Paddle hits
 * also blend the paddle's vertical speed into the puck.
 */
using UnityEngine;

public class PuckControl : MonoBehaviour {
	
	public int maxSpeed = 40;
    public AudioClip hitPlayer;
    public AudioClip hitWall;
	 
	void Start () {
		
	}
	
	void FixedUpdate () {
		// Rescaling the normalized vector keeps the direction and trims only the speed to
		// maxSpeed.
		if (rigidbody2D.velocity.magnitude > maxSpeed)
			rigidbody2D.velocity = rigidbody2D.velocity.normalized * maxSpeed;
	}
    void OnCollisionEnter2D(Collision2D collInfo)
    {
        if (collInfo.collider.tag == "Player")
        {
            VibrationManager.StartVibration(50);

            this.audio.clip = hitPlayer;
            this.audio.Play();

            // The new y is half the puck's y plus a third of the paddle's y. With puck y = 6 and
            // paddle y = 9, this gives 3 + 3 = 6, and x is kept.
            float ny = (rigidbody2D.velocity.y / 2) + (collInfo.collider.rigidbody2D.velocity.y / 3);
            Vector2 velocity = rigidbody2D.velocity;
            velocity.y = ny;
            rigidbody2D.velocity = velocity;
        }
        else if (collInfo.collider.tag == "Wall")
        {
            VibrationManager.StartVibration(50);

            this.audio.clip = hitWall;
            this.audio.Play();
        }
    }
}
