/*
 * Keeps the first musicscript object alive across scene loads and destroys any later duplicate in
 * Awake.
 */
using UnityEngine;

[System.Serializable]
public class musicscript : MonoBehaviour 
{	static private musicscript instance;

	static public  musicscript GetInstance()
	{
	return instance;
	}

public virtual void  Awake()
	{if((instance != null) && (instance != this))
		{
		Destroy(gameObject);
		}
	  	else{
		instance=this;
		DontDestroyOnLoad(gameObject);}
	}
}
