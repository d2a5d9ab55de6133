// The host's part, standing in for the Unity scenes and their PlayMaker FSMs, which are not
// written: it builds a scene from blank placeholders, calls the scripts as Unity and the FSMs do,
// and prints what a player sees.
//   select LEVEL [FIRST]     the puzzle selection screen, turned to the page at FIRST if given
//   play LEVEL PUZZLE MOVES  draws puzzle PUZZLE (zero-based), solves it in MOVES and saves the stars
using System;
using System.Linq;
using System.Reflection;
using HutongGames.PlayMaker;
using UnityEngine;

public static class Voorbeeld {

	static FsmInt Globaal(string naam) {
		return FsmVariables.GlobalVariables.GetFsmInt(naam);
	}

	/// <summary>Loads the selection scene for level and starts its manager as Unity would.</summary>
	public static GameObject SelectieScene(int level) {
		GameObject.scene.Clear();
		GameObject tegeltje = new GameObject("tegeltje");
		GameObject label = new GameObject("Label");
		label.AddComponent<tk2dTextMesh>();
		label.transform.SetParent(tegeltje.transform);
		Globaal("level").Value = level;
		GameObject manager = new GameObject("CohesionSelectPuzzleManager");
		CohesionSelectPuzzleManager selectie = manager.AddComponent<CohesionSelectPuzzleManager>();
		selectie.tegeltje = tegeltje;
		selectie.icoon0 = new Material { name = "icoon0" };
		selectie.icoon1 = new Material { name = "icoon1" };
		selectie.icoon2 = new Material { name = "icoon2" };
		selectie.icoon3 = new Material { name = "icoon3" };
		manager.SendMessage("Start");
		return manager;
	}

	/// <summary>Loads the game scene and draws puzzle puzzelnummer of level as its FSM does.</summary>
	public static GameObject SpelScene(int level, int puzzelnummer) {
		GameObject.scene.Clear();
		GameObject manager = new GameObject("GameManagerCohesion");
		GameManagerCohesion spel = manager.AddComponent<GameManagerCohesion>();
		foreach (FieldInfo veld in typeof(GameManagerCohesion).GetFields().Where(v => v.FieldType == typeof(GameObject))) {
			veld.SetValue(spel, new GameObject(veld.Name));
		}
		spel.EindText = new GameObject("EindText").AddComponent<tk2dTextMesh>();
		Globaal("level").Value = level;
		Globaal("puzzelnummer").Value = puzzelnummer;
		manager.SendMessage("Init");
		manager.SendMessage("TekenBlokjes");
		return manager;
	}

	public static void Main(string[] args) {
		int[] getallen = args.Skip(1).Select(int.Parse).ToArray();
		if (args.Length >= 2 && args[0] == "select") {
			GameObject manager = SelectieScene(getallen[0]);
			if (getallen.Length > 1) {
				manager.SendMessage("UpdateTegeltjes", getallen[1]);
			}
			Console.WriteLine("beginnummertegeltje " + Globaal("beginnummertegeltje").Value);
			Console.WriteLine("each tile: name:label star icon, + can be picked, - can't");
			for (int rij = 0; rij < 7; rij++) {
				Console.WriteLine(string.Join(" | ", GameObject.scene.Skip(rij * 8).Take(8).Select(tegeltje =>
					string.Format("{0,3}:{1,-3} {2} {3}", tegeltje.name, tegeltje.transform.Find("Label").GetComponent<tk2dTextMesh>().text,
						tegeltje.renderer.material == null ? "------" : tegeltje.renderer.material.name, tegeltje.collider.enabled ? "+" : "-"))));
			}
		}
		else if (args.Length == 4 && args[0] == "play") {
			GameObject manager = SpelScene(getallen[0], getallen[1]);
			GameManagerCohesion spel = manager.GetComponent<GameManagerCohesion>();
			foreach (GameObject blokje in GameObject.scene) {
				Console.WriteLine(blokje.name + " " + blokje.transform.position);
			}
			Console.WriteLine("minimummoves " + Globaal("minimummoves").Value);
			Globaal("aantalmoves").Value = getallen[2];
			manager.SendMessage("PuzzelOpgelost");
			Console.WriteLine("stars " + string.Join(" ", new[] { spel.ster1, spel.ster2, spel.ster3 }.Where(s => s.activeSelf).Select(s => s.name)));
			Console.WriteLine(spel.EindText.text);
			PlayerPrefs.Save();
		}
		else {
			Console.WriteLine("usage: select LEVEL [FIRST] | play LEVEL PUZZLE MOVES");
		}
	}
}
