// Um teste curto por trabalho do jogo, montado e jogado como o exemplo faz
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)] //estado estático compartilhado

public class Jobs {
	static Vector2 at (string name) {
		return GameObject.Find (name).transform.position;
	}

	[Fact]
	public void menuButtonsLoadTheirLevels () {
		Game.load (0);
		string[] clicks = { "history", "back", "credits", "back", "start" };
		int[] levels = { 1, 0, 3, 0, 2 };
		for (int i = 0; i < clicks.Length; i++) {
			Assert.True (Game.click (clicks [i]));
			Assert.Equal (levels [i], Application.loadedLevel);
		}
		Assert.NotNull (GameObject.Find ("player"));
	}

	[Fact]
	public void walkMovesOneCellAndWallsStop () {
		Game.load (2);
		Game.run (4, KeyCode.D);
		Assert.True (at ("player") == new Vector2 (15, 14));
		Game.run (8, KeyCode.W); //parede acima
		Assert.True (at ("player") == new Vector2 (15, 14));
		Game.run (8, KeyCode.A);
		Assert.True (at ("player") == new Vector2 (13, 14));
	}
}
