/*
 * Checks the selection screen that Voorbeeld.SelectieScene builds. It looks at the 56 tiles'
 * labels, names, star icons and whether they can be picked, in three cases: with nothing saved,
 * with a saved pointer and star array, and after turning to the last page. Each test starts from
 * fresh PlayMaker globals and empty PlayerPrefs, so no value carries over between tests.
 */
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

// PlayMaker's globals and PlayerPrefs are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SelectieTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every one; DeleteAll
	/// only empties memory and leaves prefs.txt alone.
	/// </summary>
	public SelectieTests() {
		FsmVariables.GlobalVariables = new FsmVariables();
		PlayerPrefs.DeleteAll();
	}

	static string Label(GameObject tegeltje) {
		return tegeltje.transform.Find("Label").GetComponent<tk2dTextMesh>().text;
	}

	[Theory]
	[InlineData(0, "pointereasy", "sterren_easy")]
	[InlineData(1, "pointermedium", "sterren_medium")]
	[InlineData(2, "pointerhard", "sterren_hard")]
	[InlineData(3, "pointerexpert", "sterren_expert")]
	public void OpensOnThePageOfTheLastPlayedPuzzleWithItsStars(int level, string pointer, string sterren) {
		Voorbeeld.SelectieScene(level);
		Assert.Equal(Enumerable.Range(1, 56).Select(n => n.ToString()), GameObject.scene.Select(Label));
		Assert.All(GameObject.scene, tegeltje => Assert.Equal("icoon0", tegeltje.renderer.material.name));

		int[] opgeslagen = new int[500];
		// Slots 112, 130 and 167 hold 1, 2 and 3 stars. With the pointer at 130, the expected page
		// runs from 112 to 167 (2 × 56 = 112), so each star value shows up on it.
		opgeslagen[112] = 1;
		opgeslagen[130] = 2;
		opgeslagen[167] = 3;
		PlayerPrefsX.SetIntArray(sterren, opgeslagen);
		PlayerPrefs.SetInt(pointer, 130);
		Voorbeeld.SelectieScene(level);

		Assert.Equal(112, FsmVariables.GlobalVariables.GetFsmInt("beginnummertegeltje").Value);
		// Tile names are zero-based puzzle numbers, and labels show the same number plus one.
		Assert.Equal(Enumerable.Range(113, 56).Select(n => n.ToString()), GameObject.scene.Select(Label));
		Assert.Equal(Enumerable.Range(112, 56).Select(n => n.ToString()), GameObject.scene.Select(t => t.name));
		Assert.Equal(Enumerable.Range(112, 56).Select(n => "icoon" + opgeslagen[n]), GameObject.scene.Select(t => t.renderer.material.name));
	}

	[Fact]
	public void TurningToTheLastPageLeavesTilesPastPuzzle499BlankAndUnpickable() {
		// From 448, only puzzles 448 to 499 exist, which is 52 tiles; the last 4 tiles of the 56
		// have no puzzle.
		Voorbeeld.SelectieScene(0).SendMessage("UpdateTegeltjes", 448);

		Assert.Equal(Enumerable.Range(449, 52).Select(n => n.ToString()), GameObject.scene.Take(52).Select(Label));
		Assert.All(GameObject.scene.Take(52), tegeltje => Assert.True(tegeltje.collider.enabled));
		Assert.All(GameObject.scene.Skip(52), tegeltje => Assert.Equal("", Label(tegeltje)));
		Assert.All(GameObject.scene.Skip(52), tegeltje => Assert.False(tegeltje.collider.enabled));
	}
}
