// Um teste curto por trabalho do jogo, montado e jogado como o exemplo faz
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)] //estado estático compartilhado

/// <summary>
/// Every test reloads a level, but Time.frames is never reset, so Time.time keeps growing across
/// tests, and Console output stays redirected after listen.
/// </summary>
public class GameTests {
	static readonly Vector2 start = new Vector2 (14, 14);

	/// <summary>
	/// Throws NullReferenceException when nothing with that name is in the scene.
	/// </summary>
	static Vector2 at (string name) {
		return GameObject.Find (name).transform.position;
	}

	static StringWriter listen () { //o que o jogo escreve, sons inclusive
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		return log;
	}

	/// <summary>
	/// Counts occurrences, substrings included: a log with "som: fire" twice splits into three
	/// parts, giving 2.
	/// </summary>
	static int count (StringWriter log, string line) {
		return log.ToString ().Split (line).Length - 1;
	}

	/// <summary>
	/// Four frames per cell: walk(D, 2) holds D for 5 frames, then 3 with no keys, 8 in all.
	/// </summary>
	static void walk (KeyCode key, int cells) { //segura a tecla até a última célula e deixa o passo terminar
		Game.run (4 * cells - 3, key);
		Game.run (3);
	}

	static GameObject shoot (KeyCode key, string ball) { //atira andando; devolve a bola logo após o tiro
		// Null comes back if no object with that name exists after the shooting frame.
		Game.run (1, key, KeyCode.Space);
		GameObject b = GameObject.Find (ball);
		Game.run (3);
		return b;
	}

	[Fact]
	public void menuButtonsLoadTheirLevels () {
		Game.load (0);
		string[] clicks = { "history", "back", "credits", "back", "start" };
		int[] levels = { 1, 0, 3, 0, 2 };
		// Each click is checked against loadedLevel; the last one, start, must leave a level with
		// a player.
		for (int i = 0; i < clicks.Length; i++) {
			Assert.True (Game.click (clicks [i]));
			Assert.Equal (levels [i], Application.loadedLevel);
		}
		Assert.NotNull (GameObject.Find ("player"));
	}

	[Fact]
	public void walkMovesOneCellAndWallsStop () {
		Game.load (2);
		// Four frames of D move exactly one cell, from (14, 14) to (15, 14).
		Game.run (4, KeyCode.D);
		Assert.True (at ("player") == new Vector2 (15, 14));
		Game.run (8, KeyCode.W); //parede acima
		Assert.True (at ("player") == new Vector2 (15, 14));
		// Eight frames are two cells, back past the start to x = 13.
		Game.run (8, KeyCode.A);
		Assert.True (at ("player") == new Vector2 (13, 14));
	}

	[Fact]
	public void symbolsInOrderGiveFireIceMortal () {
		Game.load (2);
		StringWriter log = listen ();
		Game.run (50);
		// Counting the cell each shoot also walks, the player reaches x = 16 (wand), 11 (grimoire)
		// and 20 (amulet), so the symbols are taken in type order 1, 2, 3.
		walk (KeyCode.D, 2);
		Assert.NotNull (shoot (KeyCode.D, "fireBallR(Clone)"));
		walk (KeyCode.A, 6);
		walk (KeyCode.D, 2);
		Assert.NotNull (shoot (KeyCode.W, "iceBallU(Clone)"));
		walk (KeyCode.S, 1);
		walk (KeyCode.D, 7);
		Assert.NotNull (shoot (KeyCode.D, "ultraBallR(Clone)"));
		// One "som: symbol" line per symbol picked up.
		Assert.Equal (3, count (log, "som: symbol"));
	}

	[Fact]
	public void symbolOutOfOrderSendsBackAndRestores () {
		Game.load (2);
		walk (KeyCode.A, 3); //grimório primeiro
		Assert.True (at ("player") == start);
		// The (Clone) suffix shows this grimoire was made by Instantiate.
		Assert.NotNull (GameObject.Find ("grimoire(Clone)"));
		walk (KeyCode.D, 2);
		walk (KeyCode.D, 4); //amuleto depois da varinha
		Assert.True (at ("player") == start);
		Assert.NotNull (GameObject.Find ("wand(Clone)"));
		Assert.NotNull (GameObject.Find ("amulet(Clone)"));
		Assert.Equal (3, Player.life);
		foreach (int life in new[] { 3, 1 }) { //na última vida o erro acaba o jogo
			// Setting life directly tests both a normal loss and the last-life case without taking
			// enemy hits.
			Player.life = life;
			walk (KeyCode.D, 2);
			walk (KeyCode.A, 5);
			walk (KeyCode.D, 2);
			GameObject.Find ("GameManager").GetComponent<GameManager> ().resetSymbols (); //outra varinha depois do grimório
			walk (KeyCode.D, 3);
			Assert.True (at ("player") == start);
			Assert.Equal (life - 1, Player.life);
			Assert.Null (GameObject.Find ("life1"));
		}
		Assert.Contains ("gameOver True | on screen: lost", Game.status ());
	}

	[Fact]
	public void spaceShootsOncePerCooldownAndWallsStopBalls () {
		Game.load (2);
		StringWriter log = listen ();
		Game.run (50, KeyCode.Space); //sem símbolo, sem tiro
		Assert.DoesNotContain ("som:", log.ToString ());
		walk (KeyCode.D, 2);
		GameObject ball = shoot (KeyCode.D, "fireBallR(Clone)");
		// Space held for 30 frames, 0.6 s, adds exactly one more fire shot to the log.
		Game.run (30, KeyCode.Space);
		Assert.True (ball.transform.position.x > 18.5f);
		Assert.Equal (2, count (log, "som: fire"));
		walk (KeyCode.A, 6);
		shoot (KeyCode.A, "iceBallL(Clone)"); //nasce na parede
		Assert.Equal (1, count (log, "collision"));
	}

	[Fact]
	public void ballsHitTheirEnemiesUntilVictory () {
		Game.load (2);
		Game.run (50);
		walk (KeyCode.D, 2);
		walk (KeyCode.A, 3);
		shoot (KeyCode.W, "fireBallU(Clone)");
		Game.run (60);
		Assert.NotNull (GameObject.Find ("enemy1")); //fogo não mata enemy1
		walk (KeyCode.S, 1);
		walk (KeyCode.D, 4);
		shoot (KeyCode.W, "fireBallU(Clone)");
		Game.run (60);
		Assert.Null (GameObject.Find ("enemy3"));
		Assert.Equal (2, GameManager.quantEnemies);
		walk (KeyCode.S, 1);
		walk (KeyCode.A, 6);
		walk (KeyCode.D, 2);
		shoot (KeyCode.W, "iceBallU(Clone)");
		Game.run (60);
		Vector2 frozen = at ("enemy1");
		Game.run (20);
		Assert.True (at ("enemy1") == frozen);
		// At deltaTime 0.02, 2 s is 100 frames.
		Game.run (40); //derrete em 2 s
		Assert.False (at ("enemy1") == frozen);
		for (int i = 0; i < 3; i++) { //a quarta bola de gelo mata
			Assert.NotNull (GameObject.Find ("enemy1"));
			walk (KeyCode.S, 1);
			shoot (KeyCode.W, "iceBallU(Clone)");
			Game.run (60);
		}
		Assert.Null (GameObject.Find ("enemy1"));
		walk (KeyCode.S, 1);
		walk (KeyCode.D, 8);
		shoot (KeyCode.W, "ultraBallU(Clone)");
		Game.run (60);
		Assert.Equal (0, GameManager.quantEnemies);
		Assert.EndsWith ("on screen: won retry instructions", Game.status ());
	}

	[Fact]
	public void enemiesPatrolTheirRoutes () {
		Game.load (2);
		Game.run (10);
		// After 10 frames all three are at y = 16; 11 frames more bring them back to y = 19.
		Assert.True (at ("enemy1") == new Vector2 (13, 16) && at ("enemy2") == new Vector2 (21, 16) && at ("enemy3") == new Vector2 (17, 16));
		Game.run (11);
		Assert.True (at ("enemy1") == new Vector2 (13, 19) && at ("enemy2") == new Vector2 (21, 19) && at ("enemy3") == new Vector2 (17, 19));
	}

	[Fact]
	public void enemyTouchCostsLivesUntilLoss () {
		Game.load (2);
		StringWriter log = listen ();
		walk (KeyCode.A, 1);
		walk (KeyCode.W, 2);
		Game.run (20);
		Assert.True (at ("player") == start);
		Assert.Equal (2, Player.life);
		Assert.Null (GameObject.Find ("life1"));
		Assert.Equal (1, count (log, "som: damage"));
		GameObject.Find ("enemy1").transform.position = start; //inofensivo por 2 s
		// Standing on the player at the start for 100 frames costs no life.
		Game.run (100);
		Assert.Equal (2, Player.life);
		for (int i = 0; i < 2; i++) {
			walk (KeyCode.A, 1);
			walk (KeyCode.W, 2);
			Game.run (120);
		}
		Assert.Null (GameObject.Find ("player"));
		Assert.Equal (1, count (log, "som: gameover"));
		Assert.EndsWith ("on screen: lost retry instructions", Game.status ());
		Vector2 still = at ("enemy2"); //fim de jogo: inimigos parados
		Game.run (10);
		Assert.True (at ("enemy2") == still);
	}

	[Fact]
	public void endScreenButtonsLoadTheirLevels () {
		Game.load (2);
		Game.run (1);
		// Forcing the enemy count to zero, then running a frame, brings retry and instructions on
		// screen, as the clicks below show.
		GameManager.quantEnemies = 0; //fim de jogo
		Game.run (1);
		Assert.True (Game.click ("retry"));
		Assert.Equal (2, Application.loadedLevel);
		Game.run (1);
		GameManager.quantEnemies = 0;
		Game.run (1);
		Assert.True (Game.click ("instructions"));
		Assert.Equal (1, Application.loadedLevel);
	}
}
