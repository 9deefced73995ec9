using UnityEngine;

/// <summary>
/// The level's line-help button; its label shows the line helps left.
/// </summary>
public class UI_click_cloud : MonoBehaviour {

	public GameObject numberLine;

	public void RefreshCloudNumber () {
		numberLine.GetComponent<UILabel> ().text = globals.SV_HELPLINES.ToString ();
	}
}
