/*
 * Holds each player's Off, Human or CPU setting, read from PlayerPrefs with the defaults Human,
 * CPU, Off and Off. LoadLevelAgent writes the settings back under the same keys that game.Awake
 * reads, then loads the Ludo scene.
 */
using UnityEngine;

public class setup : MonoBehaviour
{
	public int p1set; // 0:Off, 1:Human, 2:CPU
	public int p2set;
	public int p3set;
	public int p4set;
	
	void Awake()
	{
		p1set = PlayerPrefs.GetInt("P1Set",1);
		p2set = PlayerPrefs.GetInt("P2Set",2);
		p3set = PlayerPrefs.GetInt("P3Set",0);
		p4set = PlayerPrefs.GetInt("P4Set",0);
	}
	
	public void LoadLevelAgent()
	{
		PlayerPrefs.SetInt("P1Set",p1set);
		PlayerPrefs.SetInt("P2Set",p2set);
		PlayerPrefs.SetInt("P3Set",p3set);
		PlayerPrefs.SetInt("P4Set",p4set);
		Application.LoadLevel("Ludo");
	}
}
