/*
 * Rolls the on-screen die. Start2DDiceRoll sets game mode 1 and starts a timer, and Update then
 * shows random faces for rollTime seconds. It then sets game.diceNo to 1 to 6, shows faces[diceNo
 * - 1] and calls game.Thrown; a counter of -1 means no roll is running.
 */
using UnityEngine;

public class dice2d : MonoBehaviour
{
	public Material[] faces = new Material[6];
	
	public float rollTime = 0.6f;
	
	private float counter = -1;
	
	private game gameScript;
	
	void Start()
	{
		gameScript = GameObject.Find("game").GetComponent<game>();
	}
	
	public void Start2DDiceRoll()
	{
		game.gameMode = 1;
		counter = 0;
	}
	
	public void CPUDice()
	{
		Start2DDiceRoll();
	}
	
	void Update()
	{
		if (counter < 0) {
			return;
		}
		counter = counter + Time.deltaTime;
		if (counter < rollTime) {
			// The die turns.
			renderer.material = faces[Random.Range(0,6)];
			return;
		}
		counter = -1;
		game.diceNo = Random.Range(1,7);
		renderer.material = faces[game.diceNo-1];
		gameScript.Thrown();
	}
}
