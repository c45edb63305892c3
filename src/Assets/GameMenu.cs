/*
 * Runs a touch main menu. Start sizes the fonts, stacks the items down the screen and parks the
 * quit dialog's four textures below the visible area. Update reads only the first touch: a Began
 * over an item enlarges it and plays a click, and an Ended over it acts, either by storing
 * GameType and loading a scene or by disabling ads and quitting. Escape calls DisplayQuitMenu,
 * which raises the dialog and sets isQuitMode, so touches go only to Yes and No until HideQuitMenu
 * parks it again.
 */
using System;
using UnityEngine;

[Serializable]
public class GameMenu:MonoBehaviour
{
	public GUIText AirHockey;
	public GUIText Quite;
	public GUIText OnePlayer;
	public GUIText TwoPlayer;
	public GUIText Settings;
	public GUIText help;
	public GUITexture QuiteMessage;
	public GUITexture Yes;
	public GUITexture No;
	public GUITexture QuiteBG;

	/// <summary>
	/// Cleared by the first Began over Quite, OnePlayer, TwoPlayer or Settings; while it is false,
	/// Began touches on those four no longer enlarge them or replay the click.
	/// </summary>
	private bool isFree;
	public AudioClip ClickSound;
	public AudioClip YesNoSound;

	/// <summary>
	/// True while the quit dialog is raised; Update then hit-tests only Yes and No.
	/// </summary>
	private bool isQuitMode;

	public virtual void  Start()
	{
		//вычисление высоты одного пункта для вертикальной разбивки
		float deltaY = Screen.height / 11f;

		//задаётся размер шрифта, противном случае он будет всегда - максимальный
		int fontSize = 0;
		// Raises OnePlayer's font one point at a time until its rendered height reaches one of the
		// 11 bands; the other items share that size and the title doubles it.
		while (OnePlayer.GetScreenRect().height < deltaY)
			OnePlayer.fontSize = ++fontSize;
		AirHockey.fontSize = 2 * fontSize;
		TwoPlayer.fontSize = fontSize;
		Settings.fontSize = fontSize;
		help.fontSize = fontSize;
		Quite.fontSize = fontSize;

		//задание позиции пунктов в пикселях
		float newPosY = Screen.height - deltaY * 2;
		// With Screen.height 1100 each band is 100 px, so the title sits at y 900 and the items at
		// 700, 600, 500, 400 and 300.
		Vector2 pixelOffset = AirHockey.pixelOffset;
		pixelOffset.y = newPosY;
		AirHockey.pixelOffset = pixelOffset;

		newPosY = Screen.height - deltaY * 4;
		pixelOffset = OnePlayer.pixelOffset;
		pixelOffset.y = newPosY;
		OnePlayer.pixelOffset = pixelOffset;

		newPosY = Screen.height - deltaY * 5;
		pixelOffset = TwoPlayer.pixelOffset;
		pixelOffset.y = newPosY;
		TwoPlayer.pixelOffset = pixelOffset;

		newPosY = Screen.height - deltaY * 6;
		pixelOffset = Settings.pixelOffset;
		pixelOffset.y = newPosY;
		Settings.pixelOffset = pixelOffset;

		newPosY = Screen.height - deltaY * 7;
		pixelOffset = help.pixelOffset;
		pixelOffset.y = newPosY;
		help.pixelOffset = pixelOffset;

		newPosY = Screen.height - deltaY * 8;
		pixelOffset = Quite.pixelOffset;
		pixelOffset.y = newPosY;
		Quite.pixelOffset = pixelOffset;

		// The dialog is measured in eighths of the screen width; with Screen.width 800 the message
		// is 600x100 px at x 100, Yes is a 100 px square at x 200 and No is one at x 500.
		float width = Screen.width / 8f;

		float xPos = width * 6;
		Rect pInset = QuiteMessage.pixelInset;
		pInset.width = xPos;
		QuiteMessage.pixelInset = pInset;

		float yPos = width;
		pInset = QuiteMessage.pixelInset;
		pInset.height = yPos;
		QuiteMessage.pixelInset = pInset;

		xPos = width;
		pInset = QuiteMessage.pixelInset;
		pInset.x = xPos;
		QuiteMessage.pixelInset = pInset;

		// A y of minus twice the height keeps the texture wholly below the screen; HideQuitMenu
		// uses the same value to park it again.
		yPos = -2 * QuiteMessage.pixelInset.height;
		pInset = QuiteMessage.pixelInset;
		pInset.y = yPos;
		QuiteMessage.pixelInset = pInset;
		//============================

		xPos = width;
		pInset = Yes.pixelInset;
		pInset.width = xPos;
		Yes.pixelInset = pInset;

		yPos = width;
		pInset = Yes.pixelInset;
		pInset.height = yPos;
		Yes.pixelInset = pInset;

		xPos = 2 * width;
		pInset = Yes.pixelInset;
		pInset.x = xPos;
		Yes.pixelInset = pInset;

		yPos = -2 * Yes.pixelInset.height;
		pInset = Yes.pixelInset;
		pInset.y = yPos;
		Yes.pixelInset = pInset;
		//============================

		xPos = width;
		pInset = No.pixelInset;
		pInset.width = xPos;
		No.pixelInset = pInset;

		yPos = width;
		pInset = No.pixelInset;
		pInset.height = yPos;
		No.pixelInset = pInset;

		xPos = 5 * width;
		pInset = No.pixelInset;
		pInset.x = xPos;
		No.pixelInset = pInset;

		yPos = -2 * No.pixelInset.height;
		pInset = No.pixelInset;
		pInset.y = yPos;
		No.pixelInset = pInset;
		//============================
		xPos = Screen.width * 1.2f;
		// The backdrop is 1.2 screens wide and high and shifted left by a tenth of the width, so
		// it overhangs both sides.
		pInset = QuiteBG.pixelInset;
		pInset.width = xPos;
		QuiteBG.pixelInset = pInset;

		yPos = Screen.height * 1.2f;
		pInset = QuiteBG.pixelInset;
		pInset.height = yPos;
		QuiteBG.pixelInset = pInset;

		xPos = -0.1f * Screen.width;
		pInset = QuiteBG.pixelInset;
		pInset.x = xPos;
		QuiteBG.pixelInset = pInset;

		yPos = -2 * QuiteBG.pixelInset.height;
		pInset = QuiteBG.pixelInset;
		pInset.y = yPos;
		QuiteBG.pixelInset = pInset;
		isFree = true;
		isQuitMode = false;
	
	
	}

	public virtual void  DisplayQuitMenu()
	{
		isQuitMode = true;
		// The message's bottom edge is set at mid-screen and Yes and No start 0.8 of a unit lower;
		// with a 100 px unit and height 600 the buttons span y 220 to 320, overlapping the
		// message's lower 20 px.
		float newPosX = Screen.width / 8f;
		float newPosY = Screen.height / 2f;
		Rect pInset = QuiteMessage.pixelInset;
		pInset.y = newPosY;
		QuiteMessage.pixelInset = pInset;

		newPosY = Screen.height / 2f - 0.8f * newPosX;
		pInset = Yes.pixelInset;
		pInset.y = newPosY;
		Yes.pixelInset = pInset;
		newPosY = Screen.height / 2f - 0.8f * newPosX;
		pInset = No.pixelInset;
		pInset.y = newPosY;
		No.pixelInset = pInset;

		newPosY = -0.1f * Screen.height;
		// Starting at -0.1 of the height, the 1.2-high backdrop covers the screen with a tenth to
		// spare at top and bottom.
		pInset = QuiteBG.pixelInset;
		pInset.y = newPosY;
		QuiteBG.pixelInset = pInset;

	}

	public virtual void  HideQuitMenu()
	{
		float newPosY = -2 * QuiteMessage.pixelInset.height;
		Rect pInset = QuiteMessage.pixelInset;
		pInset.y = newPosY;
		QuiteMessage.pixelInset = pInset;

		newPosY = -2 * Yes.pixelInset.height;
		pInset = Yes.pixelInset;
		pInset.y = newPosY;
		Yes.pixelInset = pInset;
		newPosY = -2 * No.pixelInset.height;
		pInset = No.pixelInset;
		pInset.y = newPosY;
		No.pixelInset = pInset;

		newPosY = -2 * QuiteBG.pixelInset.height;
		pInset = QuiteBG.pixelInset;
		pInset.y = newPosY;
		QuiteBG.pixelInset = pInset;
		isQuitMode = false;
	}



	public virtual void  Update()
	{
		// GetKey is true on every frame the key is held, so the dialog is re-raised on each of
		// those frames.
		if (Input.GetKey(KeyCode.Escape))
		{
			DisplayQuitMenu();
		}



		if (Input.touchCount > 0)
		{

			if (!isQuitMode)
			{

				if (Quite.HitTest(Input.GetTouch(0).position))
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began && isFree)
					{
						isFree = false;
						Quite.fontSize = (int) (Quite.fontSize * 1.2f);
						audio.clip = ClickSound;
						audio.Play();
					}

					// The action fires only if the finger is still over the item on the frame it
					// lifts.
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						// Ads are turned off through the object named AdvertisementManager before
						// the application quits.
						GameObject.Find("AdvertisementManager").GetComponent<AdvertisementManager>().DisableAds();
						Application.Quit();
					}
				}

				if (OnePlayer.HitTest(Input.GetTouch(0).position))
				{


					if (Input.GetTouch(0).phase == TouchPhase.Began && isFree)
					{
						isFree = false;
						OnePlayer.fontSize = (int) (Quite.fontSize * 1.2f);
						audio.clip = ClickSound;
						audio.Play();
					}

					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
			
						// GameType is stored as 1 here and as 2 for TwoPlayer before the next
						// scene loads.
						PlayerPrefs.SetInt("GameType", 1);
						Application.LoadLevel("Levels");
					}
				}
				if (TwoPlayer.HitTest(Input.GetTouch(0).position))
				{

					if (Input.GetTouch(0).phase == TouchPhase.Began && isFree)
					{
						isFree = false;
						TwoPlayer.fontSize = (int) (Quite.fontSize * 1.2f);
						audio.clip = ClickSound;
						audio.Play();
					}

					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						PlayerPrefs.SetInt("GameType", 2);
						Application.LoadLevel("Level02");
					}
				}

				if (Settings.HitTest(Input.GetTouch(0).position))
				{


					if (Input.GetTouch(0).phase == TouchPhase.Began && isFree)
					{
						isFree = false;
						Settings.fontSize = (int) (Settings.fontSize * 1.2f);
						audio.clip = ClickSound;
						audio.Play();
					}

					if (Input.GetTouch(0).phase == TouchPhase.Ended)
						Application.LoadLevel("Settings");
				}

				if (help.HitTest(Input.GetTouch(0).position))
				{

					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						isFree = false;
						help.fontSize = (int) (help.fontSize * 1.2f);
						audio.clip = ClickSound;
						audio.Play();
					}

					if (Input.GetTouch(0).phase == TouchPhase.Ended)
						Application.LoadLevel("Rules");
				}
			}
			else
			{

				if (Yes.HitTest(Input.GetTouch(0).position))
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						audio.clip = YesNoSound;
						audio.Play();
						GameObject.Find("AdvertisementManager").GetComponent<AdvertisementManager>().DisableAds();
						Application.Quit();
					}

				if (No.HitTest(Input.GetTouch(0).position))
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						audio.clip = YesNoSound;
						audio.Play();
						// Parking the dialog also clears isQuitMode, so touches on the next frame
						// reach the menu items again.
						HideQuitMenu();
					}
			}
		}
	}
}
