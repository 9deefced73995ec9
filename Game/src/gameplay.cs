using UnityEngine;

/// <summary>
/// The level's script on "Pista": which level runs, read from the level's name "Pista<world>_<number>",
/// whether it has ended, the house-ad prompt and the promote marks.
/// </summary>
public class gameplay : MonoBehaviour {

	public static int pista_world;
	public static int pista_number;
	public static int finishpista;	// 0 while the level plays, above 0 once it ended
	public static int isBombed;

	public GameObject adsPrirezo;
	public GameObject notificationInvite;
	public GameObject notificationShare;

	void Awake () {
		// "Pista2_7" is world 2, number 7.
		string[] parts = Application.loadedLevelName.Replace ("Pista", "").Split ('_');
		int.TryParse (parts [0], out pista_world);
		int.TryParse (parts [parts.Length - 1], out pista_number);
		finishpista = 0;
		isBombed = 0;
	}

	public void ShowAdsPrirezo () {
		NGUITools.AddChild (GameObject.Find ("UI Root"), adsPrirezo);
	}

	public void Refresh_Invite () {
		notificationInvite.SetActive (globals.notification_invite == 1);
	}

	public void Refresh_Share () {
		notificationShare.SetActive (globals.notification_share == 1);
	}
}
