// Stand-in for the dice asset's Dice: it throws a die of the given material as an object in the scene
// (no physics: the 2D die, dice2d, gives the number) and removes the dice thrown.
using System.Collections.Generic;
using UnityEngine;

public class Dice
{
	static List<GameObject> thrown = new List<GameObject>();

	public static void Roll(Material material)
	{
		GameObject die = new GameObject("3D - Dice");
		die.AddComponent<Renderer>().material = material;
		thrown.Add(die);
	}

	public static void Clear()
	{
		foreach (GameObject die in thrown) Object.Destroy(die);
		thrown.Clear();
	}
}
