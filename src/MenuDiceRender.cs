/*
 * Shows the dice skin saved under diceType on the attached renderer at start, and switches it when
 * ChangeDiceMaterial is called. An empty slot leaves the current material in place.
 */
using UnityEngine;

public class MenuDiceRender : MonoBehaviour
{
	public Material[] diceMaterials = new Material[12];

	// Use this for initialization
	void Start () {
		int matIndex = 0;
		matIndex = PlayerPrefs.GetInt("diceType",0);

		if(diceMaterials[matIndex] != null){
			renderer.material = diceMaterials[matIndex];
		}
	}
	
	public void ChangeDiceMaterial(int matIndex)
	{
		if(diceMaterials[matIndex] != null){
			renderer.material = diceMaterials[matIndex];
		}
	}
}
