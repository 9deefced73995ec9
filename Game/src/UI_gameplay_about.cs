/*
 * Scrolls a panel by raising its "Scrolling Space" progress bar by ScrollerSpeed each frame until
 * it reaches 1. The static AutoScrollAbout flag lets other components stop the scrolling.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UI_gameplay_about : MonoBehaviour
{
	public	GameObject	target_inoptions;
	public static bool AutoScrollAbout;
	private float scoller;
	public float ScrollerSpeed = 0.001f;
	
	private UIProgressBar theprobar;

	void Awake () {
		// The flag is static and outlives each panel, so every new panel turns scrolling back on.
		AutoScrollAbout = true;
		foreach (Transform transc in gameObject.transform) {
			if (transc.gameObject.name == "Scrolling Space") {
				theprobar= transc.gameObject.GetComponent<UIProgressBar>();
			}
		}
		scoller = theprobar.value;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	
	//------------------------------------------------------------------------------------
	
	// Update is called once per frame
	void Update () {
		if (AutoScrollAbout) {
			if (scoller < 1) {
				
				// The step is per frame, so at 0.001 it takes 1000 frames to go from 0 to 1.
				scoller += ScrollerSpeed;
				theprobar.value = scoller;

			}else {
				scoller = 1;
				AutoScrollAbout = false;
			}
		}
	}

	public void	Clicked_Back(){
		Destroy(gameObject);
		NGUITools.AddChild(GameObject.Find("UI Root"), target_inoptions);

	}
}
