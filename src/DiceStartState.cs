using UnityEngine;

public class DiceStartState : MonoBehaviour {
	
	private bool diceStartState; // Keep the starts state or not
	
	public int diceTypeValue;
	
	void Awake ()
	{
		// Only the toggle whose diceTypeValue equals the saved type (default 0) starts active.
		diceStartState = (PlayerPrefs.GetInt("diceType",0)==diceTypeValue) ? true : false;
		GetComponent<UIToggle>().startsActive = diceStartState;
	}
}
