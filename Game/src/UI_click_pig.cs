using UnityEngine;

/// <summary>
/// The level's pig-help button; its label shows the pig helps left.
/// </summary>
public class UI_click_pig : MonoBehaviour {

	public GameObject numberPig;

	public void RefreshPigNumber () {
		numberPig.GetComponent<UILabel> ().text = globals.SV_HELPPIGS.ToString ();
	}
}
