using UnityEngine;

public class game : MonoBehaviour
{
	public static int gameMode; // 4:throw, 1:the die rolls, 3:choose a piece, 2:a piece moves, 0:game over
	public static int winner;
	public static int turn; // 1:red, 2:yellow, 3:green, 4:blue
	public static int diceNo;
	public static int[] f = new int[40]; // The player whose piece stands on each ring field, 0 when free
	
	public int[] players = new int[5]; // 0:Off, 1:Human, 2:CPU
	
	public GameObject[] p1pieces = new GameObject[4];
	public GameObject[] p2pieces = new GameObject[4];
	public GameObject[] p3pieces = new GameObject[4];
	public GameObject[] p4pieces = new GameObject[4];
	
	public Transform[] fields = new Transform[40];
	public Transform[] houseFields = new Transform[16]; // Four a player
	
	public bool animStartState;
	public bool soundStartState;
	
	void Awake()
	{
		f = new int[40];
		winner = 0;
		diceNo = 0;
		players[1] = PlayerPrefs.GetInt("P1Set",1);
		players[2] = PlayerPrefs.GetInt("P2Set",2);
		players[3] = PlayerPrefs.GetInt("P3Set",0);
		players[4] = PlayerPrefs.GetInt("P4Set",0);
		animStartState = (PlayerPrefs.GetInt("ChessAnimation",1)==1) ? true : false;
		soundStartState = (PlayerPrefs.GetInt("SoundSwitch",1)==1) ? true : false;
		for (int p = 1; p <= 4; p++) {
			foreach (GameObject piece in Pieces(p)) {
				piece.SetActive(players[p] != 0);
			}
		}
		turn = 0;
		NextTurn();
		gameMode = 4;
	}
	
	public GameObject[] Pieces(int player)
	{
		GameObject[][] all = { null, p1pieces, p2pieces, p3pieces, p4pieces };
		return all[player];
	}
	
	// The piece of this player that stands on this ring field.
	public piece1 PieceOn(int player, int field)
	{
		foreach (GameObject piece in Pieces(player)) {
			piece1 p = piece.GetComponent<piece1>();
			if (p.pMode == 1 && p.road < 40 && p.Field() == field) {
				return p;
			}
		}
		return null;
	}
	
	// Called when the die has given diceNo.
	public void Thrown()
	{
		foreach (GameObject piece in Pieces(turn)) {
			if (piece.GetComponent<piece1>().CanMove()) {
				gameMode = 3;
				return;
			}
		}
		EndTurn();
	}
	
	// Called when the piece that moved stands on its field.
	public void Moved()
	{
		foreach (GameObject piece in Pieces(turn)) {
			if (piece.GetComponent<piece1>().pMode != 2) {
				EndTurn();
				return;
			}
		}
		winner = turn;
		gameMode = 0;
		GameObject.Find("GameMessage").GetComponent<GameMessage>().WinMenuEvent();
	}
	
	void EndTurn()
	{
		if (diceNo != 6) {
			NextTurn();
		}
		gameMode = 4;
		CPU cpuScript = GetComponent<CPU>();
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
	}
	
	void NextTurn()
	{
		for (int i = 0; i < 4; i++) {
			turn = turn % 4 + 1;
			if (players[turn] != 0) {
				break;
			}
		}
	}
}
