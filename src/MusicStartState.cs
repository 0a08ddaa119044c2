/*
 * Sets the attached label from the saved BGM value: "x" when it is -1 (off), otherwise the clip
 * index plus one, so 0 shows "1".
 */
using UnityEngine;

public class MusicStartState : MonoBehaviour {
	
	private int musicStartState = -1; // 0-1, -1 off

	void Awake ()
	{		
		musicStartState = PlayerPrefs.GetInt("BGM",0);
		if (musicStartState == -1) {
			GetComponent<UILabel>().text = "x";
		}
		else {
			GetComponent<UILabel>().text = (musicStartState+1).ToString();
		}
	}
}
