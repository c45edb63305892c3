using System;
using UnityEngine;

[Serializable]
public class CompControl:MonoBehaviour
{
	public float speed;
	public float xSpeed;
	public GameObject puck;
	private Vector2 Direction;
	private float normalPosX;
	private float maxPosX;
	private int currentLevel;
	public virtual void  Start()
	{
		//получение границ по Х игрового поля
		float rightBound = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		// Rest line for the paddle: one fifth in from the right edge. With rightBound 8.33 this
		// gives 6.67, the same x that Start places it at.
		normalPosX =  rightBound- rightBound/5f;

		// GetInt returns 0 for a key that was never saved, so a first run plays as level 1.
		if (PlayerPrefs.GetInt("CurrentLevel")==0) 
		{
			currentLevel = 1;
		} 
		else 
		{
			currentLevel=PlayerPrefs.GetInt("CurrentLevel");	
		}


		xSpeed = 0.1f;
		// Speed grows by 0.1 per level: level 1 gives 2.1 and level 24 gives 4.4.
		speed = 2 + xSpeed * currentLevel;


		//задание границы Х положения ракетки компьютера, ракетка сможет двигаться только до этой координаты по Х
		maxPosX =  rightBound - puck.renderer.bounds.size.x / 2f;


		//установка правой границы по Х
		float xPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - Screen.width / 10f, 0, 0)).x;
		Vector3 pos = transform.position;
		pos.x = xPos;
		transform.position = pos;

		//установка стартовой позиции по Y
		float yPos = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2f, 0)).y;
		pos = transform.position;
		pos.y = yPos;
		transform.position = pos;
	}
	
	public virtual void  FixedUpdate()
	{
		// The paddle only attacks while the puck is on its own half (x >= 0). Otherwise it falls
		// back to the rest line at the puck's height.
		if (puck.transform.position.x >= 0)
		{
			// A puck heading left faster than 10 units per second is not chased.
			if (puck.rigidbody2D.velocity.x > -10)
			{
				if (puck.transform.position.x < maxPosX)
				{
					float normPosX = transform.position.x + renderer.bounds.size.x / 3;
					// When the puck is ahead of the paddle's front third, the paddle charges it at
					// 1.5 times speed. Otherwise it moves round to the puck's side.
					if (puck.transform.position.x < normPosX)
					{
						//движение к шайбе по Х
						Direction = puck.transform.position - transform.position;
						// Velocity is proportional to the remaining distance, so the paddle slows
						// as it closes in.
						rigidbody2D.velocity = Direction * speed * 1.5f;
					}
					else
					{
						//движение по У
						var shiftY = 0f;
						if (transform.position.y > puck.transform.position.y)
						{
							// Aims one puck height past the puck, on the paddle's own side, so the
							// paddle goes round the puck rather than knocking it toward its own
							// goal.
							shiftY = puck.transform.position.y - puck.renderer.bounds.size.y;
						}
						else
						{
							shiftY = puck.transform.position.y + puck.renderer.bounds.size.y;
						}

						Direction = new Vector2(puck.transform.position.x, shiftY) -
						            (Vector2) transform.position;
						Direction.y = shiftY - transform.position.y;
						rigidbody2D.velocity = Direction * speed;
					}
				}
				else
				{
					//если компьютер уже у цели, то промежуточная позиция шайбы над целью
					Direction = new Vector2(normalPosX, puck.transform.position.y) - (Vector2) transform.position;
					rigidbody2D.velocity = Direction * speed;
				}
			}
			else
			{
				Direction = new Vector2(normalPosX, puck.transform.position.y) - (Vector2) transform.position;
				rigidbody2D.velocity = Direction * speed;
			}
		}
		else
		{
			//если фаза отвода шайбы на игрока
			Direction = new Vector2(normalPosX, puck.transform.position.y) - (Vector2)transform.position;
			rigidbody2D.velocity = Direction * speed;
		}
	}
}
