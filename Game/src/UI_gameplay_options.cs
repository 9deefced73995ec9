/*
 * Handles the buttons of the in-game options panel. Each handler first logs an "Options" analytics
 * event when globals.GL_ANALYTICS is 1. It then either closes the panel and gives input back to
 * the gameplay HUD at normal time scale, starts a scene transition to a named destination, or
 * replaces this panel with the target prefab.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;


public class UI_gameplay_options : MonoBehaviour
{

	/// <summary>
	/// Prefab that Clicked_Options adds under "UI Root" in place of this panel.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// Transition prefab cloned by the level-select and main-menu handlers; its transition_close
	/// component receives the destination name.
	/// </summary>
	public EMTransition transition;


	private void Awake ()
	{

	
	}

	// Use this for initialization
	private void Start ()
	{


	}

	// Update is called once per frame
	private void Update ()
	{
		



	}

	public void Clicked_Continue ()
	{
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent ("Options", new Dictionary<string, object> {
				{ "Continue", 0 }
			});
		}
		// Destroy is deferred to the end of the frame, so the re-enabling below still runs during
		// this call.
		Destroy (gameObject);


		GameObject.Find ("UI_Gameplay_Pause").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("UI_Gameplay_Pause").GetComponent<UIKeyBinding> ().enabled = true;
		GameObject.Find ("UI_Gameplay_Redo").GetComponent<BoxCollider> ().enabled = true;
		// Pig children are matched by all three button-state names and cloud children by two;
		// children with any other name keep their colliders as they are.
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



	}


	public void Clicked_LevelSelect ()
	{
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent ("Options", new Dictionary<string, object> {
				{ "Level Select", 0 }
			});
		}

		// Only worlds 1 to 4 set the return menu; any other value leaves MN_RETURNMENU as it was.
		if (gameplay.pista_world == 1) {
			globals.MN_RETURNMENU = 1;
		} else if (gameplay.pista_world == 2) {
			globals.MN_RETURNMENU = 2;
		} else if (gameplay.pista_world == 3) {
			globals.MN_RETURNMENU = 3;
		} else if (gameplay.pista_world == 4) {
			globals.MN_RETURNMENU = 4;
		}
		globals.glob_transition = 1;

		EMTransition newObject = Instantiate (transition);
		newObject.gameObject.SetActive (true);
		newObject.gameObject.GetComponent<transition_close> ().pistaToGo = "Menu";

		Time.timeScale = 1.0f;
		Destroy (gameObject);
	}


	public void Clicked_MainMenu ()
	{
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent ("Options", new Dictionary<string, object> {
				{ "Main Menu", 0 }
			});
		}
		globals.glob_transition = 1;

		EMTransition newObject = Instantiate (transition);
		newObject.gameObject.SetActive (true);
		newObject.gameObject.GetComponent<transition_close> ().pistaToGo = "Start";
	

		Time.timeScale = 1.0f;
		Destroy (gameObject);
	}


	public void Clicked_Options ()
	{
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent ("Options", new Dictionary<string, object> {
				{ "InOptions", 0 }
			});
		}
		// Unlike Clicked_Continue, this leaves Time.timeScale and the HUD colliders untouched, so
		// they stay as they were while the next panel is open.
		Destroy (gameObject);
		NGUITools.AddChild (GameObject.Find ("UI Root"), target);


	}





}
