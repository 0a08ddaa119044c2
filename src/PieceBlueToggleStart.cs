/*
 * Preselects the blue player's popup from the saved P4Set code, where 0 is "Off", 1 is "Human" and
 * 2 is "CPU"; these match the codes ButtonMessage writes.
 */
using UnityEngine;

public class PieceBlueToggleStart : MonoBehaviour {
	
	private int pieceBlueToggleStart;

	private string[] piecePopupListString = new string[3];

	void Awake ()
	{
		
		piecePopupListString[0] = "Off";
		piecePopupListString[1] = "Human";
		piecePopupListString[2] = "CPU";
		
		pieceBlueToggleStart = PlayerPrefs.GetInt("P4Set",0);
		GetComponent<UIPopupList>().value = piecePopupListString[pieceBlueToggleStart];
	}
}
