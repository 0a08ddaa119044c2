using UnityEngine;

public class MusicToggleStartOff : MonoBehaviour {
	
	private bool musicToggleStartOff; // Keep the off state or not

	void Awake ()
	{		
		// Starts active only when music was saved as off (-1); the default 0 means track one.
		musicToggleStartOff = (PlayerPrefs.GetInt("BGM",0)==-1) ? true : false;
		GetComponent<UIToggle>().startsActive = musicToggleStartOff;
	}
}
