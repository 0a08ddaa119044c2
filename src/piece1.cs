using UnityEngine;

public class piece1 : MonoBehaviour
{
	public int player; // 1:red, 2:yellow, 3:green, 4:blue
	public int pMode; // 0:in the base, 1:on the ring, 2:in the house
	public int sField; // The player's start field
	public int road; // Steps from the start field: 0-39 the ring, 40-43 the house
	
	public float stepTime = 0.1f;
	
	private game gameScript;
	private Vector3 basePosition;
	private int shownRoad = -1; // The road field the piece stands on on the board, -1 the base
	private float counter;
	private bool moving;
	
	void Awake()
	{
		gameScript = GameObject.Find("game").GetComponent<game>();
		basePosition = transform.position;
		sField = (player-1)*10;
	}
	
	public int Field()
	{
		return (sField + road) % 40;
	}
	
	public bool CanMove()
	{
		if (pMode == 0) {
			return game.diceNo == 6 && game.f[sField] != player;
		}
		return CanCPUMove();
	}
	
	public bool CanCPUMove()
	{
		int target = road + game.diceNo;
		if (pMode != 1 || target > 43) {
			return false;
		}
		if (target < 40) {
			return game.f[(sField + target) % 40] != player;
		}
		foreach (GameObject piece in gameScript.Pieces(player)) {
			piece1 p = piece.GetComponent<piece1>();
			if (p.pMode == 2 && p.road == target) {
				return false;
			}
		}
		return true;
	}
	
	public bool CanCPUEat()
	{
		int target = road + game.diceNo;
		return target < 40 && game.f[(sField + target) % 40] != 0;
	}
	
	public bool IsCPUHouse()
	{
		return road + game.diceNo >= 40;
	}
	
	public void Click(int player)
	{
		if (game.gameMode != 3 || player != game.turn || player != this.player || !CanMove()) {
			return;
		}
		game.gameMode = 2;
		if (pMode == 0) {
			pMode = 1;
			road = 0;
		}
		else {
			game.f[Field()] = 0;
			road = road + game.diceNo;
		}
		if (road < 40) {
			// Landing on another player's piece sends it back to its base.
			int other = game.f[Field()];
			if (other != 0) {
				gameScript.PieceOn(other, Field()).ToBase();
			}
			game.f[Field()] = player;
		}
		else {
			pMode = 2;
		}
		if (gameScript.soundStartState) {
			AudioSource moveSound = gameScript.GetComponent<AudioSource>();
			moveSound.PlayOneShot(moveSound.clip);
		}
		if (!gameScript.animStartState) {
			shownRoad = road;
			Show();
		}
		counter = 0;
		moving = true;
	}
	
	public void ToBase()
	{
		pMode = 0;
		road = 0;
		shownRoad = -1;
		Show();
	}
	
	void Show()
	{
		if (shownRoad < 0) {
			transform.position = basePosition;
		}
		else if (shownRoad < 40) {
			transform.position = gameScript.fields[(sField + shownRoad) % 40].position;
		}
		else {
			transform.position = gameScript.houseFields[(player-1)*4 + shownRoad-40].position;
		}
	}
	
	// The piece goes field by field to the field it stands on.
	void Update()
	{
		if (!moving) {
			return;
		}
		if (shownRoad != road) {
			counter = counter + Time.deltaTime;
			if (counter < stepTime) {
				return;
			}
			counter = 0;
			shownRoad = shownRoad + 1;
			Show();
		}
		if (shownRoad == road) {
			moving = false;
			gameScript.Moved();
		}
	}
}
