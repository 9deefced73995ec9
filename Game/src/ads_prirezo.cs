/*
 * Hides the help panel while this prompt is up and records that in globals.houseads_help so
 * UI_houseads.LeaveAd can reopen it; ClickAd replaces the prompt with the UI_HouseAds panel.
 */
using UnityEngine;

public class ads_prirezo : MonoBehaviour
{
	public GameObject thetext;

	private GameObject UI_Root;


	private void Awake ()
	{

	}

	private void Start ()
	{
		UI_Root = GameObject.Find ("UI Root").gameObject; 		
		foreach (Transform help in UI_Root.transform) {
			if (help.gameObject.name == "UI_help" && help.gameObject.activeSelf) {
				help.gameObject.SetActive (false);
				globals.houseads_help = 1;
			}
		}
	}


	// Update is called once per frame
	private void Update ()
	{


	}

	public void ClickAd ()
	{
		Destroy (gameObject);

		foreach (Transform ads in UI_Root.transform) {
			if (ads.gameObject.name == "UI_HouseAds") {
				ads.gameObject.SetActive (true);
			}
		}

	}
}
