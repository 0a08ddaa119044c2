/*
 * Makes the attached UIToggle start active only when the saved ChessAnimation preference is 1,
 * which is also the default when none is stored.
 */
using UnityEngine;

public class AnimationToggleStartOn : MonoBehaviour {
	
	private bool animToggleStartOn = true; // Keep on state or not
	
	void Awake ()
	{
		animToggleStartOn = (PlayerPrefs.GetInt("ChessAnimation",1)==1) ? true : false;
		GetComponent<UIToggle>().startsActive = animToggleStartOn;
	}
}
