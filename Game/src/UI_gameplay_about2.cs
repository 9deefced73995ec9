using UnityEngine;

public class UI_gameplay_about2 : MonoBehaviour
{


	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Any press on this object stops the about screen from scrolling by itself.
	/// </summary>
	void OnPress(){
		UI_gameplay_about.AutoScrollAbout = false;
	}
}
