using UnityEngine;

public class DiceManager : MonoBehaviour
{
	public Material[] diceMaterials = new Material[12];
	
	// Throw the 3D die in the dice type chosen in the menu, removing the one thrown before.
	public void Start3DDiceRoll()
	{
		Dice.Clear();
		Dice.Roll(diceMaterials[PlayerPrefs.GetInt("diceType",0)]);
	}
}
