/*
 * Moves the left paddle toward touches on the left half of the screen by setting its Rigidbody2D
 * velocity each physics step. Start places the paddle at a tenth of the screen width and
 * mid-height. It also computes world-space bounds running from the left edge to 1.9 units short of
 * the centre.
 */
using UnityEngine;

public class Player1Control : MonoBehaviour {
	
	public  KeyCode moveUp = KeyCode.UpArrow;
	public  KeyCode moveDown = KeyCode.DownArrow;
	private Vector2 max_pos;	
	private Vector2 min_pos;	
	
    private float middleLine1_x;

  	// Use this for initialization
	void Start () {
        max_pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, 0));
		min_pos = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
        // The touch cutoff is taken before max_pos.x is pulled in by 1.9. With the centre at x =
        // 0, touches left of -0.5 count, but the target x is clamped to at most -1.9.
        middleLine1_x = max_pos.x - 0.5f;
          
        float newX = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 10f, 0, 0)).x;
        Vector3 pos = transform.position;
        pos.x = newX;
        transform.position = pos;

        float newY = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2f, 0)).y;
        pos = transform.position;
        pos.y = newY;
        transform.position = pos;
        
        max_pos.x = max_pos.x - 1.9f;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (Input.touchCount == 0)
        {
            rigidbody2D.velocity = Vector2.zero;
        }
		else
		{
			rigidbody2D.velocity = Vector2.zero;
			// Every qualifying touch overwrites the velocity, so the last one in the list wins;
			// with no such touch the paddle stops.
			for (int i = 0; i < Input.touchCount; ++i)
			{
				Touch touch = Input.GetTouch(i);
				Vector2 touchPos = Camera.main.ScreenToWorldPoint(touch.position);
				if (touchPos.x < middleLine1_x)
				{
					if (touchPos.x > max_pos.x)
					{
						touchPos.x = max_pos.x;
                        rigidbody2D.velocity = Vector2.zero;
					}
					else if (touchPos.x < min_pos.x)
					{
						touchPos.x = min_pos.x;
                        rigidbody2D.velocity = Vector2.zero;
					}
                    // Adding one unit to the right makes the velocity zero when the paddle is one
                    // unit right of the target. At ×50, a 0.2-unit gap gives 10 units per second.
                    Vector2 direction = touchPos - (Vector2)transform.position + Vector2.right;
					rigidbody2D.velocity = direction * 50;
				}
			}
		}
	}
}
