/*
 * Checks the game scene that Voorbeeld.SpelScene builds. It covers where blocks are placed from
 * the level data, the minimum move count and saved pointer for each difficulty, redrawing over an
 * earlier puzzle, the stars and end text compared with minimummoves, and the saved star record.
 * Los does what the FSM would do: it draws a puzzle, sets aantalmoves and sends PuzzelOpgelost.
 */
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class SpelTests {

	public SpelTests() {
		FsmVariables.GlobalVariables = new FsmVariables();
		PlayerPrefs.DeleteAll();
	}

	static int Globaal(string naam) {
		return FsmVariables.GlobalVariables.GetFsmInt(naam).Value;
	}

	static string[] Blokjes() {
		return GameObject.scene.Select(blokje => blokje.name + " " + blokje.transform.position).ToArray();
	}

	static GameManagerCohesion Los(int level, int puzzelnummer, int aantalmoves) {
		GameObject manager = Voorbeeld.SpelScene(level, puzzelnummer);
		FsmVariables.GlobalVariables.GetFsmInt("aantalmoves").Value = aantalmoves;
		manager.SendMessage("PuzzelOpgelost");
		return manager.GetComponent<GameManagerCohesion>();
	}

	[Fact]
	public void DrawsEachBlockFromItsPrefabWhereTheDataPutsIt() {
		Voorbeeld.SpelScene(0, 1);

		// 5 | 1 5 1 0 3 | 3 0 0 0 3 | 3 3 1 0 2 | 1 4 1 0 3 | 1 0 0 0 2 | 1 2 1 1 2
		Assert.Equal(new[] {
			"blokje2v(Clone) (-1.5, 6, 2)", "blokje3v(Clone) (0.5, 6, 1.5)", "roodblokje(Clone) (-1, 6, 0.5)",
			"blokje2h(Clone) (1, 6, -0.5)", "blokje3h(Clone) (-0.5, 6, -1.5)", "blokje3h(Clone) (-0.5, 6, -2.5)" }, Blokjes());
		// The expected minimum is the first number of the data line quoted above.
		Assert.Equal(5, Globaal("minimummoves"));
		// Drawing a puzzle stores its number as that difficulty's pointer, which the selection
		// screen reads to pick its page.
		Assert.Equal(1, PlayerPrefs.GetInt("pointereasy"));
	}

	[Theory]
	[InlineData(1, "pointermedium", 11)]
	[InlineData(2, "pointerhard", 18)]
	[InlineData(3, "pointerexpert", 25)]
	public void AHigherDifficultyReadsItsOwnPartOfTheData(int level, string pointer, int minimummoves) {
		Voorbeeld.SpelScene(level, 1);

		Assert.Equal(minimummoves, Globaal("minimummoves"));
		Assert.Equal(1, PlayerPrefs.GetInt(pointer));
	}

	[Fact]
	public void DrawingASecondPuzzleTakesAwayTheFirstOnesBlocks() {
		Voorbeeld.SpelScene(0, 1);
		string[] tweede = Blokjes();
		GameObject manager = Voorbeeld.SpelScene(0, 0);
		// Puzzle 0 is drawn first, then puzzle 1 over it; the scene must match drawing puzzle 1
		// alone, so puzzle 0's blocks have to be removed.
		FsmVariables.GlobalVariables.GetFsmInt("puzzelnummer").Value = 1;
		manager.SendMessage("TekenBlokjes");

		Assert.Equal(tweede, Blokjes());
	}

	[Theory]
	[InlineData(5, "PERFECT!", true, true)]
	[InlineData(6, "VERY NICE!", true, false)]
	[InlineData(7, "WELL DONE", false, false)]
	public void StarsFollowTheMovesAgainstTheMinimum(int aantalmoves, string einde, bool ster2, bool ster3) {
		GameManagerCohesion spel = Los(0, 1, aantalmoves);

		Assert.Equal(einde, spel.EindText.text);
		Assert.True(spel.ster1.activeSelf);
		Assert.Equal(ster2, spel.ster2.activeSelf);
		Assert.Equal(ster3, spel.ster3.activeSelf);
	}

	[Fact]
	public void SolvingSavesTheStarsOnlyWhenBetter() {
		// Expert puzzle 0 gets 2 stars at 27 moves. The slower 40-move solve must not lower the
		// record, 22 moves raises it to 3, and the easy array was never written, so it reads as
		// the default 0.
		Los(3, 0, 27);
		Assert.Equal(2, PlayerPrefsX.GetIntArray("sterren_expert", 0, 500)[0]);
		Los(3, 0, 40);
		Assert.Equal(2, PlayerPrefsX.GetIntArray("sterren_expert", 0, 500)[0]);
		Los(3, 0, 22);
		Assert.Equal(3, PlayerPrefsX.GetIntArray("sterren_expert", 0, 500)[0]);
		Assert.Equal(0, PlayerPrefsX.GetIntArray("sterren_easy", 0, 500)[0]);
	}
}
