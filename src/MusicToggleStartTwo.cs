using UnityEngine;

public class MusicToggleStartTwo : MonoBehaviour {
	
	private bool musicToggleStartTwo = true; // Keep the two state or not

	void Awake ()
	{		
		// Starts active only when track two (stored 1) was saved.
		musicToggleStartTwo = (PlayerPrefs.GetInt("BGM",0)==1) ? true : false;
		GetComponent<UIToggle>().startsActive = musicToggleStartTwo;
	}
}
