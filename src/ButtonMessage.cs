/*
 * Drives the menu screen: button handlers swap which menu panels and preview models are active,
 * save each chosen option to PlayerPrefs, and pass player and dice choices on to setup and
 * MenuDiceRender. PlayGame, Option and ChooseDice record the submenu they opened in menuIndex so
 * that Update can close it when Escape is pressed. With no submenu open, Escape asks GameAdmob to
 * quit instead. GameAdmob is fetched from the main camera in Start, and every call to it is
 * skipped while it is missing.
 */
using UnityEngine;

public class ButtonMessage : MonoBehaviour
{
	public GameObject MainMenuObject;
	
	public GameObject OptionObject;

	public GameObject ChooseObject;
	
	public GameObject DiceObject;
	
	public GameObject ChessModels;
	
	public GameObject DiceModels;
	
	/// <summary>
	/// Receives the p1set to p4set player choices, and GotoPlay hands control to its
	/// LoadLevelAgent.
	/// </summary>
	public setup setupScript;
	
	public MenuDiceRender menuDiceRender;
	
	private GameAdmob gameAdmob;
	
	private int menuIndex = -1; // 1:ChooseView, 2:OptionView, 3:DiceView.
	
    public void More() {
		// The null check lets the menu work when the main camera carries no GameAdmob, for example
		// on a platform without the Java side.
		if (gameAdmob != null) {
			gameAdmob.More();
		}
    }
    
    public void Rate() {
		if (gameAdmob != null) {
			gameAdmob.RateApp();
		}
    }
    
    public void SetPopupListRedChess() {
		// The popup text maps to a player code: "Off" is 0, "Human" is 1 and "CPU" is 2. The code
		// is stored both on setupScript and under P1Set. Any other text changes nothing.
		if (UIPopupList.current.value.Equals("Human"))
		{
			setupScript.p1set = 1;
			PlayerPrefs.SetInt("P1Set", 1);
		}
		else
		{
			if (UIPopupList.current.value.Equals("CPU"))
			{
				setupScript.p1set = 2;
				PlayerPrefs.SetInt("P1Set", 2);
			}
			else
			{
				if (UIPopupList.current.value.Equals("Off"))
				{
					setupScript.p1set = 0;
					PlayerPrefs.SetInt("P1Set", 0);
				}
			}
		}
        return;
    }
    
    public void SetPopupListYellowChess() {
		// Same mapping as the red handler, written to p2set and P2Set.
		if (UIPopupList.current.value.Equals("Human"))
		{
			setupScript.p2set = 1;
			PlayerPrefs.SetInt("P2Set", 1);
		}
		else
		{
			if (UIPopupList.current.value.Equals("CPU"))
			{
				setupScript.p2set = 2;
				PlayerPrefs.SetInt("P2Set", 2);
			}
			else
			{
				if (UIPopupList.current.value.Equals("Off"))
				{
					setupScript.p2set = 0;
					PlayerPrefs.SetInt("P2Set", 0);
				}
			}
		}
        return;
    }
    
    public void SetPopupListGreenChess() {
		// Same mapping as the red handler, written to p3set and P3Set.
		if (UIPopupList.current.value.Equals("Human"))
		{
			setupScript.p3set = 1;
			PlayerPrefs.SetInt("P3Set", 1);
		}
		else
		{
			if (UIPopupList.current.value.Equals("CPU"))
			{
				setupScript.p3set = 2;
				PlayerPrefs.SetInt("P3Set", 2);
			}
			else
			{
				if (UIPopupList.current.value.Equals("Off"))
				{
					setupScript.p3set = 0;
					PlayerPrefs.SetInt("P3Set", 0);
				}
			}
		}
        return;
    }
    
    public void SetPopupListBlueChess() {
		// Same mapping as the red handler, written to p4set and P4Set; PieceBlueToggleStart reads
		// P4Set back with the same codes.
		if (UIPopupList.current.value.Equals("Human"))
		{
			setupScript.p4set = 1;
			PlayerPrefs.SetInt("P4Set", 1);
		}
		else
		{
			if (UIPopupList.current.value.Equals("CPU"))
			{
				setupScript.p4set = 2;
				PlayerPrefs.SetInt("P4Set", 2);
			}
			else
			{
				if (UIPopupList.current.value.Equals("Off"))
				{
					setupScript.p4set = 0;
					PlayerPrefs.SetInt("P4Set", 0);
				}
			}
		}
        return;
    }
    
    public void GotoPlay() {
		setupScript.LoadLevelAgent();
    }
    
    /// <summary>
    /// Each submenu opener hides the main menu and sets menuIndex, so Escape knows which of the
    /// three Back methods to run.
    /// </summary>
    public void PlayGame() {
		MainMenuObject.SetActive(false);
		ChooseObject.SetActive(true);
		ChessModels.SetActive(true);
		menuIndex = 1;
    }
    
    public void Option() {
		MainMenuObject.SetActive(false);
		OptionObject.SetActive(true);
		menuIndex = 2;
    }
    
    public void ChooseDice() {
		MainMenuObject.SetActive(false);
		DiceObject.SetActive(true);
		DiceModels.SetActive(true);
		menuIndex = 3;
    }
    
    public void BackMenuView() {
		// The Back methods only toggle objects; menuIndex is reset to -1 only on the Escape path
		// in Update.
		ChessModels.SetActive(false);
		ChooseObject.SetActive(false);
		MainMenuObject.SetActive(true);
    }
    
    public void Back2MenuView() {
		OptionObject.SetActive(false);
		MainMenuObject.SetActive(true);
    }
    
    public void Back3MenuView() {
		DiceModels.SetActive(false);
		DiceObject.SetActive(false);
		MainMenuObject.SetActive(true);
    }
    
    public void QuitApplication() {
		Application.Quit();
    }
    
	/*
     * Use this for initialization.
     */
	void Start()
	{
		gameAdmob = Camera.main.GetComponent<GameAdmob>();
	}
	
	/*
     * Handle with quit or back menu event.
     */
	void Update()
	{
		// Escape closes the submenu that menuIndex names and clears it to -1, so a second Escape
		// from the main menu reaches the quit prompt.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (menuIndex == 1) {
				BackMenuView();
				menuIndex = -1;
			}
			else if (menuIndex == 2) {
				Back2MenuView();
				menuIndex = -1;
			}
			else if (menuIndex == 3) {
				Back3MenuView();
				menuIndex = -1;
			}
			else if (menuIndex == -1 && gameAdmob != null) {
				gameAdmob.Quit();
			}
		}
	}
	
	public void MusicOff()
	{
		// AudioManager is found by GameObject name on every call; if no object has that exact
		// name, Find returns null and the call throws.
		GameObject.Find("AudioManager").GetComponent<AudioManager>().StopBG();
	}
	
	public void MusicOne()
	{
		// Index 0 and index 1 select the first and second clips in AudioManager's m_PlayClip.
		GameObject.Find("AudioManager").GetComponent<AudioManager>().PlayBG(0);
	}
	
	public void MusicTwo()
	{
		GameObject.Find("AudioManager").GetComponent<AudioManager>().PlayBG(1);
	}
	
	public void SoundOff()
	{
		// SoundSwitch stores 1 for on and 0 for off.
		PlayerPrefs.SetInt("SoundSwitch",0);
	}
	
	public void SoundOn()
	{
		PlayerPrefs.SetInt("SoundSwitch",1);
	}
	
	public void AnimationOff()
	{
		PlayerPrefs.SetInt("ChessAnimation",0);
	}
	
	public void AnimationOn()
	{
		PlayerPrefs.SetInt("ChessAnimation",1);
	}
	
	public void View3D()
	{
		// ChessView 1 is the value that GameMessage reads as the side (perspective) camera, and 0
		// selects the top view.
		PlayerPrefs.SetInt("ChessView",1);
	}
	
	public void View2D()
	{
		PlayerPrefs.SetInt("ChessView",0);
	}
	
	public void DiceType0()
	{
		// Each DiceType handler saves its index under diceType and repaints the preview die, so
		// indexes 0 to 11 line up with MenuDiceRender's default of twelve material slots.
		PlayerPrefs.SetInt("diceType",0);
		menuDiceRender.ChangeDiceMaterial(0);
	}
	
	public void DiceType1()
	{
		PlayerPrefs.SetInt("diceType",1);
		menuDiceRender.ChangeDiceMaterial(1);
	}
	
	public void DiceType2()
	{
		PlayerPrefs.SetInt("diceType",2);
		menuDiceRender.ChangeDiceMaterial(2);
	}
	
	public void DiceType3()
	{
		PlayerPrefs.SetInt("diceType",3);
		menuDiceRender.ChangeDiceMaterial(3);
	}
	
	public void DiceType4()
	{
		PlayerPrefs.SetInt("diceType",4);
		menuDiceRender.ChangeDiceMaterial(4);
	}
	
	public void DiceType5()
	{
		PlayerPrefs.SetInt("diceType",5);
		menuDiceRender.ChangeDiceMaterial(5);
	}
	
	public void DiceType6()
	{
		PlayerPrefs.SetInt("diceType",6);
		menuDiceRender.ChangeDiceMaterial(6);
	}
	
	public void DiceType7()
	{
		PlayerPrefs.SetInt("diceType",7);
		menuDiceRender.ChangeDiceMaterial(7);
	}
	
	public void DiceType8()
	{
		PlayerPrefs.SetInt("diceType",8);
		menuDiceRender.ChangeDiceMaterial(8);
	}
	
	public void DiceType9()
	{
		PlayerPrefs.SetInt("diceType",9);
		menuDiceRender.ChangeDiceMaterial(9);
	}
	
	public void DiceType10()
	{
		PlayerPrefs.SetInt("diceType",10);
		menuDiceRender.ChangeDiceMaterial(10);
	}
	
	public void DiceType11()
	{
		PlayerPrefs.SetInt("diceType",11);
		menuDiceRender.ChangeDiceMaterial(11);
	}
	
}
