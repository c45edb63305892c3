/*
 * Builds a level-select grid at startup. The three template icons are sized to one square cell and
 * moved far off screen. Then one clone per grid slot is placed, picked by comparing the slot's
 * level number with the saved highest level. Escape returns to the main menu. The anim coroutine
 * enlarges an icon by 20% around its centre and brings it forward.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ViewLevels : MonoBehaviour 
{
public GUITexture Finshed;
public GUITexture Current;
public GUITexture Locked;
GUITexture currentIcon;
int cols = 8;
int rows = 3;
bool isFree = true;

public virtual void Start ()
	{int width = Screen.width/(cols+1);
	int height = Screen.height/(rows+2);
	// The cell is the smaller of the two cell sizes; for example, 1280x720 gives 142 and 144, so
	// buttons are 142 pixels square.
	int sizeOfBtn = Mathf.Min(width,height);
	Rect inset = Finshed.pixelInset;
	inset.width = sizeOfBtn;
	inset.height = sizeOfBtn;
	// A negative offset of ten cells keeps the templates off screen, and every clone gets its own
	// x and y below.
	inset.x = width*(-10);
	inset.y = height*(-10);
	Finshed.pixelInset = inset;
	inset = Current.pixelInset;
	inset.width = sizeOfBtn;
	inset.height = sizeOfBtn;
	inset.x = width*(-10);
	inset.y = height*(-10);
	Current.pixelInset = inset;
	inset = Locked.pixelInset;
	inset.width = sizeOfBtn;
	inset.height = sizeOfBtn;
	inset.x = width*(-10);
	inset.y = height*(-10);
	Locked.pixelInset = inset;
	int maxLevel = 0;
 	// A stored 0 means no progress yet, so level 1 is unlocked and saved.
 	if(PlayerPrefs.GetInt("maxLevel") == 0)
		{
		maxLevel = 1;
		PlayerPrefs.SetInt("maxLevel",1);
		}
	else maxLevel = PlayerPrefs.GetInt("maxLevel");
	int i = 0;
 		for (int row = 0; row < rows; row++)
			for (int col = 0; col < cols; col++)
				{
				// Levels are numbered 1-24 row by row; for example, row 1, col 2 is level 11.
				// Lower numbers are finished, equal is current and higher is locked.
				i = col+1+row*cols;
				if(i<maxLevel) currentIcon = Finshed;
				else if(i ==maxLevel ) currentIcon = Current;
				else currentIcon = Locked;
				currentIcon = Instantiate(currentIcon) as GUITexture;
				currentIcon.name = i.ToString();
				// x runs from -4 cells at col 0 to +3 at col 7. Row 0 sits 1.5 cells below half
				// the screen height, and each further row sits one cell lower.
				float x = sizeOfBtn*((cols/-2.0f)+col);
				Rect iconInset = currentIcon.pixelInset;
				iconInset.x = x;
				currentIcon.pixelInset = iconInset;
				float y = Screen.height/2f - sizeOfBtn*(1+row)-sizeOfBtn/2f;
				iconInset = currentIcon.pixelInset;
				iconInset.y = y;
				currentIcon.pixelInset = iconInset;
				}
	}

	public virtual void Update(){
		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
			}	
	}

public virtual System.Collections.IEnumerator anim(GUITexture x)
	{
	audio.Play();
	Vector3 v3 = x.transform.position;
	v3.z = 1;
	x.transform.position = v3;
	int size = (int)x.guiTexture.pixelInset.width;
	float sizeRel = size*1.2f;
	Rect tmp = x.guiTexture.pixelInset;
	tmp.width = sizeRel;
	x.guiTexture.pixelInset = tmp;
	
	sizeRel = size*1.2f;
	tmp = x.guiTexture.pixelInset;
	tmp.height = sizeRel;
	x.guiTexture.pixelInset = tmp;

	float valX = x.guiTexture.pixelInset.x - 0.1f*size;
	tmp = x.guiTexture.pixelInset;
	tmp.x = valX;
	x.guiTexture.pixelInset = tmp;
	
	float valY = x.guiTexture.pixelInset.y - 0.1f*size;
	tmp = x.guiTexture.pixelInset;
	tmp.y = valY;
	x.guiTexture.pixelInset = tmp;
	
	yield return new WaitForSeconds(0.5f);
	}
}
