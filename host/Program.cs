// The start: it does the engine's part. It builds the game's three scenes as their scene files would
// (objects, components, the fields that the inspector sets) and takes typed commands, one a line, as a
// person at the screen would act (README.md lists them).
using System;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Colour names indexed by player number minus one, matching game.turn's 1 red to 4 blue; they
	/// name the pieces (Red1 to Red4), the house and base spots, and the winner menus.
	/// </summary>
	static readonly string[] colours = { "Red", "Yellow", "Green", "Blue" };

	public static void Main()
	{
		Boot();
		string line;
		// The loop stops as soon as a command ends the game through Application.Quit, even with
		// lines left; the message below appears only when the input ran out first.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Command(line);
		if (!Application.quit) Console.WriteLine("end of input: the game ends");
	}

	/// <summary>
	/// Reset destroys every object, kept ones included, and clears prefs, time and input, so
	/// calling Boot again starts a fresh run; Engine.Load and Application.LoadLevel look scene
	/// names up in this table.
	/// </summary>
	public static void Boot()
	{
		Engine.Reset();
		MainActivity.calls.Clear();
		Engine.scenes["Boot"] = BootScene;
		Engine.scenes["Setup"] = SetupScene;
		Engine.scenes["Ludo"] = LudoScene;
		Engine.Load("Boot");
	}

	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Find only sees active objects, so click and pick on anything inside a hidden menu report
		// it as missing.
		GameObject g = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if (w.Length == 0) return;
		// frames N runs N frames and stops early on quit; at 0.02 seconds a frame, a 0.6 second
		// dice roll takes about 30 frames. key sets the key that the next frame alone reports as
		// pressed.
		if (w[0] == "frames")
			for (int i = int.Parse(w[1]); i > 0 && !Application.quit; i--) Engine.Frame();
		else if (w[0] == "key")
			Input.next = Enum.Parse<KeyCode>(w[1]);
		else if (w[0] == "show")
			Show();
		else if ((w[0] == "click" || w[0] == "pick") && g == null)
			Console.WriteLine("no active object " + w[1]);
		else if (w[0] == "click")
			Click(g, w[2], w.Length > 3 ? int.Parse(w[3]) : 0);
		else if (w[0] == "pick")
		{
			UIPopupList list = g.GetComponent<UIPopupList>();
			// Current is set before the handler runs, so a handler can find the changed list and
			// its new value there.
			UIPopupList.current = list;
			list.value = w[2];
			list.onChange();
		}
		else Console.WriteLine("unknown command: " + line);
	}

	/// <summary>
	/// Calls the named public method on the first component, in the order they were added, that has
	/// it; a method with a parameter gets n, so "click Red1 Click 1" calls piece1.Click(1), and n
	/// is 0 when left out.
	/// </summary>
	static void Click(GameObject g, string method, int n)
	{
		foreach (Component c in g.components)
		{
			MethodInfo m = c.GetType().GetMethod(method);
			if (m == null) continue;
			m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { n });
			return;
		}
		Console.WriteLine(g.name + " has no method " + method);
	}

	static void Show()
	{
		// Only top-level objects are named here; children show up through their components below.
		Console.WriteLine("active: " + string.Join(", ", Engine.objects.FindAll(g => g.activeInHierarchy && g.transform.parent == null).ConvertAll(g => g.name)));
		foreach (GameObject g in Engine.objects.FindAll(g => g.activeInHierarchy))
			foreach (Component c in g.components)
			{
				// The first matching type makes the line; other components, and an AudioSource
				// that isn't playing, print nothing.
				string s = c is UILabel l ? "label " + l.text
					: c is UIToggle t ? "toggle " + (t.startsActive ? "on" : "off")
					: c is UIPopupList p ? "popup list " + p.value
					: c is Renderer r ? "material " + r.material?.name
					: c is AudioSource a && a.isPlaying ? "playing " + a.clip.name
					: c is Camera cam ? "camera at " + g.transform.position + (cam.orthographic ? ", orthographic, size " + cam.orthographicSize : ", perspective")
					: c is piece1 piece ? "mode " + piece.pMode + ", road " + piece.road + ", at " + g.transform.position
					: null;
				if (s != null) Console.WriteLine("  " + g.name + ": " + s);
			}
		Console.WriteLine("timeScale " + Time.timeScale + (Screen.sleepTimeout == SleepTimeout.NeverSleep ? ", the screen never sleeps" : ""));
		// The game object exists only in the Ludo scene; players[1..] skips index 0, which game
		// never uses, and the other values are game's static fields.
		GameObject gameObject = GameObject.Find("game");
		if (gameObject != null)
			Console.WriteLine("game: players " + string.Join(" ", gameObject.GetComponent<game>().players[1..]) + ", turn " + game.turn
				+ ", die " + game.diceNo + ", mode " + game.gameMode + ", winner " + game.winner);
	}

	/// <summary>
	/// A child counts as active only while its parent does, so it hides and wakes with its menu.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Menu(string name)
	{
		GameObject g = new GameObject(name);
		// Starting inactive keeps the menu and its children out of Find and out of the Awake pass
		// at scene load; SetActive(true) later awakes them.
		g.SetActive(false);
		return g;
	}

	static T Toggle<T>(GameObject menu, string name) where T : Component, new()
	{
		GameObject g = Child(menu, name);
		// UIToggle is added first, but it has no methods, so a click on this object reaches T.
		g.AddComponent<UIToggle>();
		return g.AddComponent<T>();
	}

	static UIPopupList Popup(GameObject menu, string name, string value, Action onChange)
	{
		UIPopupList list = Child(menu, name).AddComponent<UIPopupList>();
		list.value = value;
		list.onChange = onChange;
		return list;
	}

	static Material[] Materials(string name, int count)
	{
		Material[] materials = new Material[count];
		// Names run name0, name1 and on, so Materials("Face", 7)[1..] in LudoScene leaves Face1 to
		// Face6 at indexes 0 to 5, and dice2d shows faces[diceNo - 1], Face3 for a 3.
		for (int i = 0; i < count; i++) materials[i] = new Material { name = name + i };
		return materials;
	}

	// A spot on the board, by its distance from the middle and its angle.
	static Transform Spot(GameObject board, string name, float radius, float degrees)
	{
		Transform t = Child(board, name).transform;
		// Degrees become radians, with y 0 on the board plane: radius 40 at 90 degrees gives (0,
		// 0, 40).
		t.position = new Vector3(radius * Mathf.Cos(degrees * MathF.PI / 180), 0, radius * Mathf.Sin(degrees * MathF.PI / 180));
		return t;
	}

	static void BootScene()
	{
		GameObject audio = new GameObject("AudioManager");
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioManager>().m_PlayClip = new[] { new AudioClip { name = "Music1" }, new AudioClip { name = "Music2" } };
	}

	static void SetupScene()
	{
		ButtonMessage b = new GameObject("ButtonMessage").AddComponent<ButtonMessage>();
		b.MainMenuObject = new GameObject("MainMenu");
		b.OptionObject = Menu("Option");
		Toggle<AnimationToggleStartOn>(b.OptionObject, "AnimationOn");
		Toggle<AnimationToggleStartOff>(b.OptionObject, "AnimationOff");
		Toggle<MusicToggleStartOff>(b.OptionObject, "MusicOff");
		Toggle<MusicToggleStartOne>(b.OptionObject, "MusicOne");
		Toggle<MusicToggleStartTwo>(b.OptionObject, "MusicTwo");
		b.ChooseObject = Menu("PlayGame");
		// These starting values (Human, CPU, Off, Off) match the defaults that setup and game read
		// for P1Set to P4Set.
		Popup(b.ChooseObject, "RedList", "Human", b.SetPopupListRedChess);
		Popup(b.ChooseObject, "YellowList", "CPU", b.SetPopupListYellowChess);
		Popup(b.ChooseObject, "GreenList", "Off", b.SetPopupListGreenChess);
		Popup(b.ChooseObject, "BlueList", "Off", b.SetPopupListBlueChess).gameObject.AddComponent<PieceBlueToggleStart>();
		b.ChessModels = Menu("ChessModels");
		b.DiceObject = Menu("ChooseDice");
		// Twelve dice types, 0 to 11, one for each of the twelve dice materials made below and in
		// LudoScene.
		for (int i = 0; i < 12; i++) Toggle<DiceStartState>(b.DiceObject, "DiceToggle" + i).diceTypeValue = i;
		b.DiceModels = Menu("DiceModels");
		GameObject die = Child(b.DiceModels, "MenuDie");
		die.AddComponent<Renderer>();
		b.menuDiceRender = die.AddComponent<MenuDiceRender>();
		b.menuDiceRender.diceMaterials = Materials("Dice", 12);
		b.setupScript = new GameObject("setup").AddComponent<setup>();
		// The name matters: Camera.main and the activity's quit answer both reach the camera by
		// the name Main Camera.
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(109, 60, 148);
		camera.AddComponent<Camera>();
		camera.AddComponent<GameAdmob>();
		camera.AddComponent<CameraShake>();
	}

	static void LudoScene()
	{
		GameObject g = new GameObject("game");
		game gameScript = g.AddComponent<game>();
		CPU cpu = g.AddComponent<CPU>();
		cpu.throwDelay = 0.5f;
		cpu.selectDelay = 0.5f;
		cpu.newPiece = 50;
		cpu.canEat = 80;
		cpu.inHouse = 60;
		cpu.roadValue = 1;
		g.AddComponent<AudioSource>().clip = new AudioClip { name = "Move" };
		GameObject board = new GameObject("Board");
		// Ring field i lies at i × 9 degrees, so the 40 fields close the circle; piece1 takes
		// field (sField + road) % 40 with sField = (player − 1) × 10, so red starts on Field0 at 0
		// degrees and yellow on Field10 at 90.
		for (int i = 0; i < 40; i++) gameScript.fields[i] = Spot(board, "Field" + i, 40, i * 9);
		for (int p = 1; p <= 4; p++)
			for (int k = 0; k < 4; k++)
			{
				// House spot k of player p sits at (p − 1) × 90 − 9 degrees, the angle of the ring
				// field just before that player's start (field 39 for red), and steps inward from
				// radius 32 to 11; index (p − 1) × 4 + k is the one piece1.Show uses for road 40 +
				// k.
				gameScript.houseFields[(p - 1) * 4 + k] = Spot(board, colours[p - 1] + "House" + k, 32 - 7 * k, (p - 1) * 90 - 9);
				GameObject piece = new GameObject(colours[p - 1] + (k + 1));
				// The piece is placed before its Awake runs, and Awake keeps this position as the
				// place ToBase returns it to.
				piece.transform.position = Spot(board, colours[p - 1] + "Base" + k, 52 + 4 * k, (p - 1) * 90 - 45).position;
				// The player has to be set here because piece1.Awake computes sField from it.
				piece.AddComponent<piece1>().player = p;
				gameScript.Pieces(p)[k] = piece;
			}
		GameObject dice = new GameObject("2D - Dice");
		dice2d dice2dScript = dice.AddComponent<dice2d>();
		dice2dScript.faces = Materials("Face", 7)[1..];
		// The die shows Face1 until it is first rolled.
		dice.AddComponent<Renderer>().material = dice2dScript.faces[0];
		GameObject messages = new GameObject("GameMessage");
		GameMessage gameMessage = messages.AddComponent<GameMessage>();
		messages.AddComponent<DiceManager>().diceMaterials = Materials("Dice", 12);
		gameMessage.dice2dScript = dice2dScript;
		gameMessage.gameInMenu = new GameObject("InGameMenu");
		gameMessage.musicIndexLabel = Child(gameMessage.gameInMenu, "MusicLabel").AddComponent<UILabel>();
		gameMessage.musicIndexLabel.gameObject.AddComponent<MusicStartState>();
		// The in-game menu starts shown, while the pause, option and win menus and the winner
		// markers start hidden.
		gameMessage.gamePauseMenu = Menu("PauseMenu");
		gameMessage.gameOptionMenu = Menu("OptionMenu");
		gameMessage.gameWinMenu = Menu("WinMenu");
		for (int p = 0; p < 4; p++) gameMessage.gameWinnerPiece[p] = Menu("Winner" + colours[p]);
		new GameObject("CameraTopPosition").transform.position = new Vector3(0, 100, 0);
		new GameObject("CameraSidePosition").transform.position = new Vector3(0, 60, -80);
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<GameAdmob>().b_ShowAd_onBoot = false;
	}
}
