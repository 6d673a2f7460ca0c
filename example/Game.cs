// Faz a parte do Unity: monta as cenas em código, roda os quadros e lê teclas e cliques da entrada
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Console host: build turns a level index into GameObjects, run holds keys across
/// Application.runFrame calls, click fires a visible button and status reads the scene back, with
/// ui shared among them.
/// </summary>
public static class Game {
	//labirinto do nível 2: linha 0 em y = 20, coluna 0 em x = 9
	static readonly string[] maze = {
		"###############",
		"####.###.###.##",
		"####.###.###.##",
		"####.###.###.##",
		"####.###.###.##",
		"####.###.###.##",
		"#.............#",
		"###############",
	};
	static List<Component> ui = new List<Component> (); //botões e textos da cena

	public static void Main () {
		load (0);
		Console.WriteLine (status ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Lowercasing lets "D" or "Space" work; an empty line gives no words, so one frame
			// runs with no keys held.
			string[] words = line.Trim ().ToLower ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
			List<KeyCode> keys = new List<KeyCode> ();
			int frames = 1;
			bool ok = true;
			if (words.Length == 2 && words [0] == "click") {
				// The single frame after a click runs with every key released.
				if (click (words [1])) run (1); //a cena nova começa
				else Console.WriteLine ("no button " + words [1] + " on screen");
			} else {
				// A number sets the frame count (the last one wins) and any other word must be a
				// KeyCode name: "d space 4" holds D and Space for four frames; one unknown word
				// rejects the whole line.
				foreach (string w in words)
					if (int.TryParse (w, out int n)) frames = n;
					else if (Enum.TryParse (w, true, out KeyCode k)) keys.Add (k);
					else ok = false;
				if (ok) run (frames, keys.ToArray ());
				else Console.WriteLine ("input: [w] [a] [s] [d] [space] [frames] | click BUTTON");
			}
			Console.WriteLine (status ());
		}
	}

	/// <summary>
	/// sceneLoader stays set to build, so any later Application.LoadLevel also rebuilds through it.
	/// </summary>
	public static void load (int level) {
		Application.sceneLoader = build;
		Application.LoadLevel (level);
	}

	public static void run (int frames, params KeyCode[] keys) {
		// Replaces the held set, so a key not passed is up for every frame of this call.
		Input.held = new HashSet<KeyCode> (keys);
		for (int i = 0; i < frames; i++) Application.runFrame ();
	}

	public static bool click (string name) { //chama o que o OnClick do botão chama
		// Names compare case-sensitively against Main's lowercased words; the first match that is
		// on screen wins, and null means nothing ran.
		Button b = ui.OfType<Button> ().FirstOrDefault (c => c.name == name && onScreen (c));
		b?.onClick ();
		return b != null;
	}

	public static string status () {
		string s = "level " + Application.loadedLevel;
		if (Application.loadedLevel == 2) {
			GameObject p = GameObject.Find ("player");
			s += p == null ? " | player gone" : " | player (" + p.transform.position.x + ", " + p.transform.position.y + ")";
			s += " | life " + Player.life + " | hearts " + new[] { "life1", "life2", "life3" }.Count (h => GameObject.Find (h) != null)
				+ " | enemies " + GameManager.quantEnemies + " | gameOver " + GameManager.gameOver;
		}
		return s + " | on screen: " + string.Join (" ", ui.Where (onScreen).Select (c => c.name));
	}

	static void build (int level) { //as cenas: 0 menu, 1 história, 2 jogo, 3 créditos
		// LoadLevel has already emptied the scene; clearing ui too keeps buttons of the old level
		// from being clicked or listed.
		ui.Clear ();
		GameObject gmo = new GameObject ("GameManager");
		if (level != 2) {
			MenuScript menu = gmo.AddComponent<MenuScript> ();
			if (level == 0) {
				button ("history", 50, menu.onHistoryBtClick);
				button ("start", 0, menu.onStartBtClick);
				button ("credits", -50, menu.onCreditsBtClick);
			} else
				button ("back", -100, menu.onBackBtClick);
			return;
		}
		// Row 6, column 5 maps to (14, 14), the player's free start cell; open columns 4, 8 and 12
		// give corridors at x = 13, 17 and 21 for y = 15 to 19.
		for (int r = 0; r < maze.Length; r++)
			for (int i = 0; i < maze [r].Length; i++)
				if (maze [r] [i] == '#') box (place ("wall", 9 + i, 20 - r), 1, false);
		gmo.AddComponent<AudioSource> ();
		GameManager gm = gmo.AddComponent<GameManager> ();
		GameObject sound = new GameObject ("SoundManager");
		sound.AddComponent<AudioSource> ();
		SoundManager sm = sound.AddComponent<SoundManager> ();
		// Size 0.9 keeps the player clear of walls in neighbouring cells: with centres 1 apart the
		// overlap test needs a gap below (0.9 + 1) / 2 = 0.95.
		GameObject p = body (place ("player", 14, 14), 0.9f, false);
		Player player = p.AddComponent<Player> ();
		player.gm = gm;
		player.audSource = sm;
		gm.player = player;
		// Twelve inactive balls named kind + Ball + direction, such as fireBallR; each name must
		// match a public field of Player, or GetField returns null and SetValue throws.
		foreach (string kind in new[] { "fire", "ice", "ultra" })
			foreach (char d in "RLUD") { //prefabs das bolas, fora da cena
				GameObject b = body (place (kind + "Ball" + d, 0, 0), 0.5f, false);
				b.AddComponent<bulletScript> ();
				b.SetActive (false);
				typeof (Player).GetField (b.name).SetValue (player, b);
			}
		string[] symbols = { "wand", "grimoire", "amulet" };
		float[] sx = { 16, 11, 20 };
		for (int t = 0; t < 3; t++) {
			symbol (symbols [t], sx [t], t + 1); //o da cena, a pegar
			GameObject prefab = symbol (symbols [t], sx [t], t + 1);
			prefab.SetActive (false); //o que resetSymbols copia
			typeof (GameManager).GetField (symbols [t]).SetValue (gm, prefab);
		}
		float[] ex = { 13, 21, 17 }; //enemy1 (gelo), enemy2 (mortal), enemy3 (fogo)
		for (int k = 0; k < 3; k++) {
			Enemy enemy = body (place ("enemy" + (k + 1), ex [k], 19), 0.9f, true).AddComponent<Enemy> ();
			enemy.player = p;
			enemy.audSource = sm;
			// Both route points lie in the enemy's corridor, at y = 16 and 19; they have no
			// collider, so physics ignores them.
			enemy.routes = new[] { place ("route", ex [k], 16).transform, place ("route", ex [k], 19).transform };
		}
		GameObject canvas = new GameObject ("Canvas");
		gm.canvas = canvas.AddComponent<Canvas> ();
		UIManager um = canvas.AddComponent<UIManager> ();
		um.life1 = new GameObject ("life1");
		um.life2 = new GameObject ("life2");
		um.life3 = new GameObject ("life3");
		um.winTxt = text ("won");
		um.lostTxt = text ("lost");
		// Both start at y = 1000, off screen, so click cannot reach them until they are moved
		// within 500 of zero.
		um.retryBt = button ("retry", 1000, () => gm.restartGame (2));
		um.instructionsBt = button ("instructions", 1000, () => gm.restartGame (1));
	}

	static GameObject place (string name, float x, float y) {
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y);
		return g;
	}

	static GameObject box (GameObject g, float size, bool trigger) {
		Collider2D c = g.AddComponent<Collider2D> ();
		c.size = new Vector2 (size, size);
		c.isTrigger = trigger;
		return g;
	}

	static GameObject body (GameObject g, float size, bool trigger) { //o que se move e tem animação
		g.AddComponent<Rigidbody2D> ();
		g.AddComponent<Animator> ();
		return box (g, size, trigger);
	}

	static GameObject symbol (string name, float x, int type) {
		GameObject s = box (place (name, x, 14), 0.5f, true);
		s.AddComponent<Symbol> ().type = type;
		return s;
	}

	static Button button (string name, float y, Action onClick) {
		Button b = place (name, 0, y).AddComponent<Button> ();
		b.onClick = onClick;
		ui.Add (b);
		return b;
	}

	static Text text (string name) { //fora da tela até o fim do jogo
		Text t = place (name, 0, 1000).AddComponent<Text> ();
		ui.Add (t);
		return t;
	}

	static bool onScreen (Component c) {
		return Math.Abs (c.transform.localPosition.y) < 500;
	}
}
