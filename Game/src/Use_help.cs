/*
 * Drives a help dialog that shows the player's stored help counts and offers either to continue or
 * to open the shop. Both buttons destroy the dialog. What they restore depends on whether
 * gameplay.finishpista is above zero, and ClickOk also spends one SV_HELP3 and saves globals.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class Use_help : MonoBehaviour {
	public GameObject Shop; 
	public GameObject numberPig;
	public GameObject numberLine;

	// Use this for initialization
	void Start () {
		globals.glob_countreload = 0;
	}

	/// <summary>
	/// Runs before Start, so the labels already show SV_HELPPIGS and SV_HELPLINES when the dialog
	/// first draws.
	/// </summary>
	void Awake () {

		numberPig.GetComponent<UILabel>().text = globals.SV_HELPPIGS.ToString();
		numberLine.GetComponent<UILabel>().text = globals.SV_HELPLINES.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ClickOk() {
		// At zero or below, the HUD colliders are re-enabled, time resumes, one SV_HELP3 is spent
		// and globals are saved; above zero the dialog is only destroyed.
		if (gameplay.finishpista <= 0) {
			Destroy (gameObject);
			
			GameObject.Find ("UI_Gameplay_Pause").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("UI_Gameplay_Pause").GetComponent<UIKeyBinding> ().enabled = true;
			GameObject.Find ("UI_Gameplay_Redo").GetComponent<BoxCollider> ().enabled = true;
			foreach (Transform pigs in GameObject.Find("UI_Gameplay_Pig").transform) {
				if (pigs.gameObject.name == "Button_not_clicked"){
					pigs.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
				if (pigs.gameObject.name == "Button_clicked"){
					pigs.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
				if (pigs.gameObject.name == "Button_clicked_twice"){
					pigs.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
			}
			foreach (Transform clouds in GameObject.Find("UI_Gameplay_Cloud").transform) {
				if (clouds.gameObject.name == "Button_not_clicked"){
					clouds.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
				if (clouds.gameObject.name == "Button_clicked"){
					clouds.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
			}
			Time.timeScale = 1.0f; 
			// The guard keeps the counter from dropping below zero; save_globals then persists the
			// new value.
			if (globals.SV_HELP3 > 0) {
				globals.SV_HELP3--;
			}
			
			globals.save_globals ();
		}
		else {
			Destroy (gameObject);
			
		}
	}
	
	public void ClickBuyHelp() {
		
		// Same split as ClickOk, but here the pause button is not re-enabled and time scale is not
		// changed before the shop opens under "UI Root".
		if (gameplay.finishpista <= 0) {
			Destroy (gameObject);
			
			GameObject.Find ("UI_Gameplay_Redo").GetComponent<BoxCollider> ().enabled = true;
			foreach (Transform pigs in GameObject.Find("UI_Gameplay_Pig").transform) {
				if (pigs.gameObject.name == "Button_not_clicked"){
					pigs.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
				if (pigs.gameObject.name == "Button_clicked"){
					pigs.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
				if (pigs.gameObject.name == "Button_clicked_twice"){
					pigs.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
			}
			foreach (Transform clouds in GameObject.Find("UI_Gameplay_Cloud").transform) {
				if (clouds.gameObject.name == "Button_not_clicked"){
					clouds.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
				if (clouds.gameObject.name == "Button_clicked"){
					clouds.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}
			}
			NGUITools.AddChild (GameObject.Find ("UI Root"), Shop);
		}
		else {
			Destroy (gameObject);
			// On this branch time is frozen and the shop goes under "UI Root2" instead.
			Time.timeScale = 0.0f; 
			NGUITools.AddChild (GameObject.Find ("UI Root2"), Shop);
		}
	}
	public void LoadHelpBox() {
		Debug.Log ("LoadHelpBox");
	}


}
