// Stand-in for PlayMaker, a paid asset that is not rebuilt here: the FSMs' global ints, one shared
// int per name, read and written by the scripts and by the example standing in for the FSMs.
using System.Collections.Generic;

namespace HutongGames.PlayMaker {

	public class FsmInt {
		public int Value;
	}

	public class FsmVariables {
		public static FsmVariables GlobalVariables = new FsmVariables();
		Dictionary<string, FsmInt> ints = new Dictionary<string, FsmInt>();

		public FsmInt GetFsmInt(string name) {
			if (!ints.ContainsKey(name)) {
				ints[name] = new FsmInt();
			}
			return ints[name];
		}
	}
}
