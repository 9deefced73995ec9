using UnityEngine;

/// <summary>
/// The closing transition: it loads pistaToGo. Its opener sets pistaToGo after activating it,
/// so Start is the first place that can read it.
/// </summary>
public class transition_close : MonoBehaviour {

	public string pistaToGo;

	void Start () {
		Application.LoadLevel (pistaToGo);
	}
}
