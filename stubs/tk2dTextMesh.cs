// Stand-in for 2D Toolkit's text mesh component, a paid asset that is not rebuilt here: it holds
// the text and draws nothing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text;

	public void Commit() {
	}
}
