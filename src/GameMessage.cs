/*
 * Handles the buttons shown during a game. Pause, option and win screens freeze play by setting
 * Time.timeScale to 0, swap panels and show ads through GameAdmob. Resume and new-game handlers
 * set the time scale back to 1 and restore the music. The music choice is kept in musicStartState
 * as -1 for off, 0 or 1, and is applied through AudioManager. The camera switches between a side
 * perspective view and a top orthographic view taken from two marker transforms. Awake finds the
 * named scene objects and reads the preferences before Start applies the camera.
 */
using UnityEngine;

public class GameMessage : MonoBehaviour
{
	private AudioManager audioManager;
	
	private DiceManager diceManager;
	
	/// <summary>
	/// This field mirrors AudioManager's BGM codes: -1 means off, and 0 or 1 is the clip index.
	/// </summary>
	private int musicStartState;
	
	public dice2d dice2dScript;
	
	public UILabel musicIndexLabel;
	
	public GameObject gameInMenu;
	
	public GameObject gamePauseMenu;
	
	public GameObject gameOptionMenu;
	
	public GameObject gameWinMenu;

	public GameObject[] gameWinnerPiece = new GameObject[4];

	private Transform cameraTopPosition;
	private Transform cameraSidePosition;
	private bool     setCamSide = false;
	private Camera   cameraObject;
	
	private game gameScript;

	private GameAdmob gameAdmob;
	
	void Awake()
	{
		musicStartState = PlayerPrefs.GetInt("BGM",0);
		gameScript = GameObject.Find("game").GetComponent<game>();
		diceManager = GetComponent<DiceManager>();
		audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
		cameraTopPosition = GameObject.Find("CameraTopPosition").transform;
		cameraSidePosition = GameObject.Find("CameraSidePosition").transform;
		// ChessView defaults to 1, so the side camera is used unless the 2D view was saved.
		setCamSide = (PlayerPrefs.GetInt("ChessView",1)==1) ? true : false;
		cameraObject = Camera.main;
		gameAdmob = cameraObject.GetComponent<GameAdmob>();
	}
	
	void Start(){
		UpdateCamera();
	}
	
	public void CameraViewButtonEvent()
	{
		// Set the camera state to top or side
		setCamSide = !setCamSide;
		
		// Apply camera view
		UpdateCamera();
	}
	
	public void MusicButtonEvent()
	{
		// Each press cycles the setting off → 1 → 2 → off, meaning -1 → 0 → 1 → -1, and the label
		// shows "x", "1" or "2" to match MusicStartState's format.
		string musicIndexLabelText = string.Empty;
		// Now is off
		if (musicStartState == -1) {
			// Move to one
			musicStartState = 0;
			musicIndexLabelText = "1";
		}
		else if (musicStartState == 0){
			// From one to two
			musicStartState = 1;
			musicIndexLabelText = "2";
		}
		else if (musicStartState == 1){
			// From two to Off
			musicStartState = -1;
			musicIndexLabelText = "x";
		}

		musicIndexLabel.text = musicIndexLabelText;
		musicSwitch(musicStartState);
	}
	
	public void OptionButtonEvent()
	{
		if ((gameInMenu != null) && (gameOptionMenu != null)) {
			// A time scale of 0 stops time-driven play, such as the timers in CPU, while the
			// option menu is open.
			Time.timeScale = 0f;
			gameInMenu.SetActive(false);
			gameOptionMenu.SetActive(true);
			gameAdmob.EnableBannerAds();
		}
	}
	
	public void OptionBackButtonEvent()
	{
		if ((gameInMenu != null) && (gameOptionMenu != null)) {
			Time.timeScale = 1f;
			gameOptionMenu.SetActive(false);
			gameInMenu.SetActive(true);
			gameAdmob.DisableBannerAds();
		}
	}
	
	public void WinMenuEvent()
	{
		if ((gameInMenu != null)&& (gameWinMenu != null)) {
			Time.timeScale = 0f;
			// CONT is set to -1 once the game is won.
			PlayerPrefs.SetInt("CONT", -1);
			if (musicStartState != -1) {
				musicSwitch(-1);
			}
			gameInMenu.SetActive(false);
			// game.winner is used as a 1-based player number, so winner 3 shows
			// gameWinnerPiece[2]; this needs winner to be between 1 and 4.
			gameWinnerPiece[game.winner-1].SetActive(true);
			gameWinMenu.SetActive(true);
			gameAdmob.EnableInterstitialAds();
			gameAdmob.EnableBannerAds();
		}
	}
	
	public void PauseButtonEvent()
	{
		if ((gameInMenu != null)&& (gamePauseMenu != null)) {
			// Pausing stops the music but leaves musicStartState unchanged, so Resume can restart
			// the same clip.
			Time.timeScale = 0f;
			if (musicStartState != -1) {
				musicSwitch(-1);
			}
			gameInMenu.SetActive(false);
			gamePauseMenu.SetActive(true);
			gameAdmob.EnableBannerAds();
		}
	}
	
	public void ResumeButtonEvent()
	{
		if ((gameInMenu != null)&& (gamePauseMenu != null)) {
			Time.timeScale = 1f;
			// PlayBG does not restart a clip that is already playing, so resuming without an
			// earlier stop leaves the music untouched.
			if (musicStartState != -1) {
				musicSwitch(musicStartState);
			}
			gamePauseMenu.SetActive(false);
			gameInMenu.SetActive(true);
			gameAdmob.DisableBannerAds();
		}
	}
	
	public void NewGameButtonEvent()
	{
		if ((gameInMenu != null)&& (gamePauseMenu != null)) {
			Time.timeScale = 1f;
			if (musicStartState != -1) {
				musicSwitch(musicStartState);
			}
			gamePauseMenu.SetActive(false);
			gameInMenu.SetActive(true);
			gameAdmob.DisableBannerAds();
		}
		// The Ludo scene reloads even when the panel references are missing; the time scale is
		// only reset inside the guarded block.
		Application.LoadLevel("Ludo");
	}
	
	public void NewGameButtonFromWinMenuEvent()
	{
		if ((gameInMenu != null)&& (gameWinMenu != null)) {
			Time.timeScale = 1f;
			if (musicStartState != -1) {
				musicSwitch(musicStartState);
			}
			gameWinnerPiece[game.winner-1].SetActive(false);
			gameWinMenu.SetActive(false);
			gameInMenu.SetActive(true);
			gameAdmob.DisableBannerAds();
		}
		Application.LoadLevel("Ludo");
	}
	
	public void MenuButtonEvent()
	{
		// Clear for dice drawing problem.
		Dice.Clear();
		
		// The time scale is reset before Setup loads, because a paused value of 0 would otherwise
		// carry over into the next scene.
		Time.timeScale = 1f;
		if (musicStartState != -1) {
			musicSwitch(musicStartState);
		}
		Application.LoadLevel("Setup");
	}
	
	public void QuitButtonEvent()
	{
		Application.Quit();
	}
	
	private void musicSwitch(int musicIndex)
	{
		// AudioManager is found again if the cached reference is null, for example after the
		// object found in Awake was destroyed.
		if(audioManager==null)
		{
			audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
		}
		
		if(musicIndex == -1){
			audioManager.StopBG();
		}
		else if(musicIndex == 0){
			audioManager.PlayBG(0);
		}
		else if(musicIndex == 1){
			audioManager.PlayBG(1);
		}
	}
	
	private void UpdateCamera()
	{
		if (setCamSide) {
			cameraObject.transform.position = cameraSidePosition.position;
			cameraObject.transform.rotation = cameraSidePosition.rotation;
			// The side view uses a perspective camera. The top view is orthographic with a size of
			// 46, meaning it shows 46 units above and below the centre.
			cameraObject.orthographic = false;
		} else {
			cameraObject.transform.position = cameraTopPosition.position;
			cameraObject.transform.rotation = cameraTopPosition.rotation;
			cameraObject.orthographicSize = 46;
			cameraObject.orthographic = true;
		}
	}

	public void AnimationOff() {
		gameScript.animStartState = false;
	}

	public void AnimationOn() {
		gameScript.animStartState = true;
	}

	public void SoundOff() {
		gameScript.soundStartState = false;
	}
	
	public void SoundOn() {
		gameScript.soundStartState = true;
	}
	
	public void StartDiceRoll()
	{
		// A roll starts only while the game waits for a throw (mode 4) and the current player is
		// not CPU-controlled (code 2), because CPU throws its own dice; both the 3D and 2D dice
		// start together.
		if(game.gameMode == 4 && gameScript.players[game.turn] != 2){
			diceManager.Start3DDiceRoll();
			dice2dScript.Start2DDiceRoll();
		}
	}
}
