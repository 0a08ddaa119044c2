/*
 * Plays the board game through its scripts: menu commands start a game, and the static fields of
 * game are set directly to force throws, place pieces and check turns, modes and the ring table f.
 * Throw skips the die and goes straight to game.Thrown, which either opens piece choice (gameMode
 * 3) or ends the turn, passing it on unless the number was 6.
 */
using UnityEngine;
using Xunit;

public class LudoTests : HostTest
{
	static game Game()
	{
		return Find<game>("game");
	}

	static piece1 Piece(string name)
	{
		return Find<piece1>(name);
	}

	/// <summary>
	/// Only red and yellow are picked; the other two colours keep whatever setting the menu starts
	/// with.
	/// </summary>
	static void StartGame(string red, string yellow)
	{
		Run("click ButtonMessage PlayGame", "pick RedList " + red, "pick YellowList " + yellow, "click ButtonMessage GotoPlay", "frames 1");
	}

	// A known throw: the die has given n.
	static void Throw(int n)
	{
		game.diceNo = n;
		Game().Thrown();
	}

	/// <summary>
	/// The piece's position on screen is not changed; only its mode, road and the ring table are
	/// set. For example, Yellow1 on road 37 starts at field 10, so it marks f[(10+37)%40] = f[7].
	/// </summary>
	static void Place(string name, int road)
	{
		piece1 piece = Piece(name);
		piece.pMode = 1;
		piece.road = road;
		game.f[piece.Field()] = piece.player;
	}

	[Fact]
	public void APersonThrowsMovesAPieceAndTheTurnPasses()
	{
		StartGame("Human", "Human");
		Run("click GameMessage StartDiceRoll");
		Assert.Equal(1, game.gameMode);
		Assert.Equal("Dice0", Find<Renderer>("3D - Dice").material.name);
		Run("frames 40");
		Assert.InRange(game.diceNo, 1, 6);
		Assert.Equal("Face" + game.diceNo, Find<Renderer>("2D - Dice").material.name);
		int turn = game.turn;
		// With only red and yellow playing, turn is 1 or 2, so 3 - turn is the other player.
		string piece = (turn == 1 ? "Red" : "Yellow") + "1", other = (turn == 1 ? "Yellow" : "Red") + "1";
		Throw(6);
		// Click refuses a piece whose player is not on turn, so the other piece stays in its base.
		Run("click " + other + " Click " + (3 - turn));
		Assert.Equal(0, Piece(other).pMode);
		Run("click " + piece + " Click " + turn, "frames 10");
		Assert.Equal(1, Piece(piece).pMode);
		// Leaving the base puts the piece on road 0, its start field (turn-1)*10.
		Assert.Equal(Game().fields[(turn - 1) * 10].position, GameObject.Find(piece).transform.position);
		Assert.Equal(4, game.gameMode);
		// The 6 keeps the turn, because EndTurn calls NextTurn only for other numbers.
		Assert.Equal(turn, game.turn);
		Throw(3);
		Run("click " + piece + " Click " + turn, "frames 40");
		Assert.Equal(3, Piece(piece).road);
		// A 3 passes the turn to the other player.
		Assert.Equal(3 - turn, game.turn);
	}

	[Fact]
	public void CPUPlayersThrowAfterTheDelayAndPlayToAWinner()
	{
		StartGame("CPU", "CPU");
		Run("frames 20");
		Assert.Equal(4, game.gameMode);
		Run("frames 10");
		Assert.Equal(1, game.gameMode);
		// Up to 500 batches of 1000 frames, stopping as soon as Moved has set a winner.
		for (int i = 0; i < 500 && game.winner == 0; i++) Run("frames 1000");
		Assert.InRange(game.winner, 1, 2);
		Assert.True(Active("WinMenu") && Active(game.winner == 1 ? "WinnerRed" : "WinnerYellow"));
		Assert.Contains("EnableInterstitialAds", MainActivity.calls);
	}

	[Fact]
	public void PauseAndOptionStopTimeAndMusicAndShowTheBanner()
	{
		StartGame("Human", "CPU");
		Run("frames 1", "click GameMessage PauseButtonEvent");
		Assert.True(Active("PauseMenu") && !Active("InGameMenu"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Music().isPlaying);
		Assert.Equal("EnableBannerAds", MainActivity.calls[^1]);
		Run("click GameMessage ResumeButtonEvent");
		Assert.True(Active("InGameMenu") && Music().isPlaying && Time.timeScale == 1f);
		Assert.Equal("DisableBannerAds", MainActivity.calls[^1]);
		Run("click GameMessage OptionButtonEvent");
		Assert.True(Active("OptionMenu") && Time.timeScale == 0f);
		Run("click GameMessage OptionBackButtonEvent");
		Assert.True(Active("InGameMenu") && Time.timeScale == 1f);
	}

	[Fact]
	public void NewGameMenuAndQuitLeaveTheGame()
	{
		StartGame("Human", "CPU");
		Throw(6);
		// Red1 leaves its base onto field 0 before the new game is asked for, so the checks show
		// the board reset.
		Run("click Red1 Click 1", "frames 10", "click GameMessage PauseButtonEvent", "click GameMessage NewGameButtonEvent", "frames 1");
		Assert.Equal(0, Piece("Red1").pMode);
		Assert.Equal(0, game.f[0]);
		// The winner is set by hand instead of playing a game to its end.
		game.winner = 2;
		Run("click GameMessage WinMenuEvent", "click GameMessage NewGameButtonFromWinMenuEvent", "frames 1");
		Assert.Equal(0, game.winner);
		Assert.True(Active("InGameMenu") && !Active("WinMenu") && Time.timeScale == 1f);
		Run("click GameMessage StartDiceRoll", "click GameMessage MenuButtonEvent", "frames 1");
		Assert.True(Active("ButtonMessage") && !Active("3D - Dice"));
		StartGame("Human", "CPU");
		Run("click GameMessage QuitButtonEvent");
		Assert.True(Application.quit);
	}

	[Fact]
	public void CameraButtonTurnsBetweenSideAndTopFromTheSavedView()
	{
		Run("click ButtonMessage View2D");
		StartGame("Human", "CPU");
		Run("frames 1");
		Assert.True(Camera.main.orthographic);
		Assert.Equal(46f, Camera.main.orthographicSize);
		Assert.Equal(GameObject.Find("CameraTopPosition").transform.position, Camera.main.transform.position);
		Run("click GameMessage CameraViewButtonEvent");
		Assert.False(Camera.main.orthographic);
		Assert.Equal(GameObject.Find("CameraSidePosition").transform.position, Camera.main.transform.position);
	}

	[Fact]
	public void MusicButtonGoesOneTwoOff()
	{
		StartGame("Human", "CPU");
		Assert.Equal("1", Find<UILabel>("MusicLabel").text);
		Run("click GameMessage MusicButtonEvent");
		Assert.Equal("2", Find<UILabel>("MusicLabel").text);
		Assert.Equal("Music2", Music().clip.name);
		Run("click GameMessage MusicButtonEvent");
		Assert.Equal("x", Find<UILabel>("MusicLabel").text);
		Assert.False(Music().isPlaying);
		Run("click GameMessage MusicButtonEvent");
		Assert.True(Music().isPlaying && Music().clip.name == "Music1");
	}

	[Fact]
	public void AnimationStepsOrJumpsAndSoundPlaysOrNot()
	{
		StartGame("Human", "Off");
		// Animation and sound are switched off in the running game, not in the saved options.
		Run("click GameMessage AnimationOff", "click GameMessage SoundOff");
		Throw(6);
		Assert.DoesNotContain("plays Move", Run("click Red1 Click 1"));
		// With animation off, Click shows the piece on its new field at once, without any frame.
		Assert.Equal(Game().fields[0].position, GameObject.Find("Red1").transform.position);
		Run("frames 1", "click GameMessage AnimationOn", "click GameMessage SoundOn");
		Throw(3);
		Assert.Contains("plays Move", Run("click Red1 Click 1"));
		// With animation on, the piece advances one field each time stepTime has run out, so it
		// reaches fields[1] first and fields[3] later.
		Run("frames 6");
		Assert.Equal(Game().fields[1].position, GameObject.Find("Red1").transform.position);
		Run("frames 20");
		Assert.Equal(Game().fields[3].position, GameObject.Find("Red1").transform.position);
	}

	[Fact]
	public void CaptureOwnPieceAndTheExactThrowIntoTheHouse()
	{
		StartGame("Human", "Human");
		// Red1 on 5 with a 4 would land on 9, where Red2 stands; Red3 on 38 with a 6 would reach
		// 44, past the last house field 43.
		Place("Red1", 5);
		Place("Red2", 9);
		Place("Yellow1", 37);
		Place("Red3", 38);
		game.diceNo = 4;
		Assert.False(Piece("Red1").CanCPUMove());
		game.diceNo = 6;
		Assert.False(Piece("Red3").CanCPUMove());
		Throw(2);
		// Red1 goes from 5 to 7, where Yellow1 stands, so Yellow1 returns to its base and field 7
		// becomes red while field 5 is freed.
		Run("click Red1 Click 1", "frames 10");
		Assert.Equal(0, Piece("Yellow1").pMode);
		Assert.Equal(1, game.f[7]);
		Assert.Equal(0, game.f[5]);
		// The 2 passed the turn to yellow, so red gets it back by hand.
		game.turn = 1;
		Throw(5);
		// 38 + 5 = 43 is a free house field, so Red3 enters the house.
		Run("click Red3 Click 1", "frames 60");
		Assert.Equal(2, Piece("Red3").pMode);
		Place("Red4", 39);
		game.diceNo = 4;
		// 39 + 4 = 43 is now taken by Red3 in the house.
		Assert.False(Piece("Red4").CanCPUMove());
	}

	[Fact]
	public void NoLegalMovePassesTheTurnAndAnOwnPieceBlocksTheStart()
	{
		StartGame("Human", "Human");
		// Red starts on turn with every piece in its base, so a 5 has no legal move and passes the
		// turn to yellow.
		Throw(5);
		Assert.Equal(2, game.turn);
		Assert.Equal(4, game.gameMode);
		// Yellow1 on road 0 stands on yellow's start field 10, so a 6 cannot bring Yellow2 out;
		// Yellow1 can still go 6 steps, so piece choice opens.
		Place("Yellow1", 0);
		Throw(6);
		Assert.False(Piece("Yellow2").CanMove());
		Assert.Equal(3, game.gameMode);
	}

	[Fact]
	public void CPUPrefersTheCapture()
	{
		StartGame("CPU", "Human");
		// Yellow1 on road 35 from field 10 stands on field 5; Red1 with a 3 reaches 5 and can
		// capture, while Red2 would only reach 23.
		Place("Red1", 2);
		Place("Red2", 20);
		Place("Yellow1", 35);
		Throw(3);
		Run("frames 40");
		Assert.Equal(5, Piece("Red1").road);
		Assert.Equal(0, Piece("Yellow1").pMode);
	}
}
