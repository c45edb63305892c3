/*
 * Detects goals and keeps the match score. PuckInit serves the puck after one second, Update stops
 * the puck once it passes an edge, and Goal credits the scorer through GoalResult, then either
 * ends the match or serves again. AudioComplete is set after each serve and cleared when a goal is
 * taken, so a puck that stays out of bounds for many frames starts Goal only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GoalControl:MonoBehaviour
{
	public GameObject GoalEffects;

	public GameObject puck;
	public Vector3 pos1, pos2;
	public Vector2 puck_velocity;

	public Vector2 max_pos, min_pos;
	public int p1_goal, p2_goal;
	public int max_goal;

	private int max_level;
	private int currentLevel;

	public bool AudioComplete;
	public AudioClip GoalClip;
	public AudioClip PuckReturnClip;

	public virtual void  Start()
	{
		// A stored 0 counts as unset: the winning score falls back to 5 and is written back, and
		// maxLevel falls back to 1 the same way.
		if (PlayerPrefs.GetInt("WinningScore")==0)
		{
			max_goal=5;
			PlayerPrefs.SetInt("WinningScore",5);
		}
		else 
		{
			max_goal = PlayerPrefs.GetInt("WinningScore");	
		}
		
		if (PlayerPrefs.GetInt("maxLevel")==0)
		{
			max_level=1;
			PlayerPrefs.SetInt("maxLevel",1);

		}
		else 
		{
			max_level = PlayerPrefs.GetInt("maxLevel");	
		}
		currentLevel=PlayerPrefs.GetInt("CurrentLevel");

		AudioComplete=false;

		max_pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
		min_pos = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
		// A goal counts only once the puck's centre is a world unit beyond the left or right
		// screen edge.
		max_pos.x += 1f;
		min_pos.x -= 1f;

		pos1 = new Vector3(-2.5f, 4, -2f);
		pos2 = new Vector3(2.5f, 4, -2f);
		puck_velocity = new Vector2(0, -3);

		StartCoroutine(PuckInit());
	}

	public virtual void  Update()
	{
		if (puck.transform.position.x >= max_pos.x || puck.transform.position.x <= min_pos.x)
		{
			if (AudioComplete)
			{
				puck.rigidbody2D.velocity = Vector2.zero;

				audio.clip=GoalClip;
				audio.Play();
				
				AudioComplete=false;
				StartCoroutine(Goal());
			}

		}
	}

	public virtual IEnumerator  Goal()
	{
		//движение к цели игрока
		if (puck.transform.position.x >= max_pos.x)
		{
			GoalEffects.GetComponent<GoalResult>().incrementP1Goals();
			StartCoroutine(GoalEffects.GetComponent<GoalResult>().anim());
			p1_goal++;
			yield return new WaitForSeconds(2);
			// With max_goal 5 the fifth goal ends the match; if the current level equals the
			// highest unlocked one, say 3, maxLevel becomes 4, up to a limit of 24.
			if (p1_goal == max_goal)
			{
				if (currentLevel==max_level && max_level<24)
					PlayerPrefs.SetInt("maxLevel",max_level+=1);

				PlayerPrefs.SetInt("Winner",1);
				Application.LoadLevel("Wins");
			}
			else
			{
				// The puck is served from the side that conceded: pos2 after a right-edge goal and
				// pos1 after a left-edge one.
				puck.transform.position = pos2;
				puck.rigidbody2D.velocity = puck_velocity;
			}
		}
		//движение к цели компьютера
		if (puck.transform.position.x <= min_pos.x)
		{
			GoalEffects.GetComponent<GoalResult>().incrementP2Goals();
			StartCoroutine(GoalEffects.GetComponent<GoalResult>().anim());
			p2_goal++;
			yield return new WaitForSeconds(2);
			if (p2_goal == max_goal)
			{
				PlayerPrefs.SetInt("Winner",2);
				Application.LoadLevel("Wins");
			}
			else
			{
				puck.transform.position = pos1;
				puck.rigidbody2D.velocity = puck_velocity;
			}
		}
		
		
		audio.clip=PuckReturnClip;
		audio.Play();
		AudioComplete=true;
	}

	private IEnumerator PuckInit()
	{
		yield return new WaitForSeconds(1);
		if (UnityEngine.Random.Range(0, 2) == 0)
			puck.transform.position = pos1;
		else
			puck.transform.position = pos2;
		puck.rigidbody2D.velocity = puck_velocity;
		audio.clip=PuckReturnClip;
		audio.Play();
		AudioComplete=true;
	}
}
