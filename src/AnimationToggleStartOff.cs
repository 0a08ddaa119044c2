/*
 * Makes the attached UIToggle start active only when the saved ChessAnimation preference is 0; the
 * default of 1 leaves it inactive.
 */
using UnityEngine;

public class AnimationToggleStartOff : MonoBehaviour {
	
	private bool animToggleStartOff; // Keep off state or not
	
	void Awake ()
	{
		animToggleStartOff = (PlayerPrefs.GetInt("ChessAnimation",1)==0) ? true : false;
		GetComponent<UIToggle>().startsActive = animToggleStartOff;
	}
}
