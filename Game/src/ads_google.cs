/*
 * Closes an ad prompt, gives input back to the gameplay HUD, resumes time, and then shows one ad.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ads_google : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{

		
	}
	
	// Update is called once per frame
	private void Update ()
	{

	}
	

	
	public void ClickAd ()
	{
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

		// The interstitial is shown only while interstitial_ok is 1. Clearing the flag makes the
		// next call fall through to the house ad requested from the gameplay component on "Pista".
		if (globals.interstitial_ok == 1) { 
			GoogleMobileAd.ShowInterstitialAd (); 
			globals.interstitial_ok = 0;
		} 
		else {
			GameObject.Find ("Pista").GetComponent<gameplay> ().ShowAdsPrirezo ();
		}

	}
}
