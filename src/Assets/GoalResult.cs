/*
 * Shows the scoreboard and the goal animation. The increment methods add one to a score label and
 * record which side scored. anim, run afterwards as a coroutine, raises the goal banner and slides
 * that side's sprite leftwards from the right screen edge. Each score label pops to mid-screen as
 * the sprite passes its stored x, and then the resting layout is restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GoalResult:MonoBehaviour
{
	public GameObject P1Goast;
	public GameObject P2Goast;
	private GameObject Goast;
	private int playerID;

	public GUIText R1, R2, GoalText;
	public GameObject GoalBackground;

	public float R1XPos;
	public float R2XPos;
	public bool R1IsHidden;
	public bool R2IsHidden;

	public float ScrWidth;
	public float H, W, R;
	public int FSize;

	public GoalResult()
	{
		playerID = 1;

		R1IsHidden = true;
		R2IsHidden = true;

	}

	public virtual void  Start()
	{
		//задаётся размер шрифта
		H = Screen.height;
		W = Screen.width;
		R = H / 8f;
		// The font grows from FSize until R1 is an eighth of the screen high; R2 reuses that size
		// and GoalText doubles it.
		while (R1.GetScreenRect().height < R)
			R1.fontSize = ++FSize;
		R2.fontSize = FSize;

		//координаты для анимации. Очко прилетает назад
		R1XPos = Camera.main.ScreenToWorldPoint(new Vector3(R1.pixelOffset.x, 0, 0)).x;
		// R1XPos and this value are read from the labels' offsets before those offsets are moved
		// below, so they keep the scene's original x positions.
		R2XPos = Camera.main.ScreenToWorldPoint(new Vector3(R2.pixelOffset.x, 0, 0)).x;
		ScrWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;

		//Сразу прячем
		P1Goast.transform.position = new Vector3(2 * ScrWidth, 0, 0);
		P2Goast.transform.position = new Vector3(2 * ScrWidth, 0, 0);

		//ставим в позицию до анимации
		R1.pixelOffset = new Vector2(W / 2f - W / 20f, R * 0.75f);
		// With a 1000x800 screen R is 100, so the labels rest at (450, 75) and (550, 75).
		R2.pixelOffset = new Vector2(W / 2f + W / 20f, R * 0.75f);

		GoalText.fontSize = 2 * FSize;
		GoalText.pixelOffset = new Vector2(W / 2f, -2 * GoalText.GetScreenRect().height);
	}

	//увеличение показаний очков по игрокам

	public virtual void  incrementP1Goals()
	{
		// The label must hold an integer, because int.Parse throws otherwise.
		int a = int.Parse(R1.text);
		R1.text = (++a).ToString();
		playerID = 1;
	}

	public virtual void  incrementP2Goals()
	{
		int a = int.Parse(R2.text);
		R2.text = (++a).ToString();
		playerID = 2;
	}

	public virtual IEnumerator  anim()
	{
		R1.pixelOffset = new Vector2(W * 0.3f, -2 * H);
		R2.pixelOffset = new Vector2(W * 0.7f, -2 * H);

		R1.fontSize = FSize * 2;
		R2.fontSize = FSize * 2;

		GoalBackground.renderer.sortingOrder = 10;

		audio.Play();
		Vector2 goalOffset = GoalText.pixelOffset;
		goalOffset.y = H - 0.75f * GoalText.GetScreenRect().height;
		GoalText.pixelOffset = goalOffset;

		float StopAt = -1 * ScrWidth - 3;

		if (playerID == 1)
			Goast = P1Goast;
		else
			Goast = P2Goast;

		// The sprite moves in steps of 0.5 world units, each waiting at least one frame; with
		// ScrWidth 5 it visits 27 positions, from 5 down to -8.
		for (var i = ScrWidth; i >= StopAt; i -= 0.5f)
		{
			yield return new WaitForSeconds(0.005f);
			Vector3 goastPos = Goast.transform.position;
			goastPos.x = i;
			Goast.transform.position = goastPos;

			// The hidden flags let each label appear, with a vibration, only once per animation;
			// they are reset at the end.
			if (i < R1XPos && R1IsHidden)
			{
				VibrationManager.StartVibration(50);
				Vector2 r1Offset = R1.pixelOffset;
				r1Offset.y = H / 2;
				R1.pixelOffset = r1Offset;
				R1IsHidden = false;
			}

			if (i < R2XPos && R2IsHidden)
			{
				Vector2 r2Offset = R2.pixelOffset;
				r2Offset.y = H / 2;
				R2.pixelOffset = r2Offset;
				VibrationManager.StartVibration(50);
				R2IsHidden = false;
			}
		}
		yield return new WaitForSeconds(0.5f);
		
		//показываем очки первоначальным шрифтом - надпись дольше держаться не будет
		R1.fontSize = FSize;
		R2.fontSize = FSize;

		//возвращаем в начальное положение
		R1.pixelOffset = new Vector2(W / 2f - W / 20f, R * 0.75f);
		R2.pixelOffset = new Vector2(W / 2f + W / 20f, R * 0.75f);

		goalOffset = GoalText.pixelOffset;
		goalOffset.y = GoalText.GetScreenRect().height * -2;
		GoalText.pixelOffset = goalOffset;
		GoalBackground.renderer.sortingOrder = -10;
		R1IsHidden = true;
		R2IsHidden = true;
	}
}
