using UnityEngine;

public class MusicToggleStartOne : MonoBehaviour {
	
	private bool musicToggleStartOne = true; // Keep the one state or not

	void Awake ()
	{		
		// The default of 0 makes this toggle active on first run.
		musicToggleStartOne = (PlayerPrefs.GetInt("BGM",0)==0) ? true : false;
		GetComponent<UIToggle>().startsActive = musicToggleStartOne;
	}
}
