/*
 * Wraps up the intro cinematics and drives small steps inside them. Each FinishGirlNIntro hides
 * this object and records world N's progress in globals, unless gameplay_menu.cinematic_play is
 * set. All four then clear gameplay_menu.cinematic_playing, hand music over to pista and show
 * pista's gameplay_menu UI. The other methods fire Animator triggers on girl1 and hide the
 * trampoline, pogo and jackhammer props.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class cinematic : MonoBehaviour {
	public GameObject girl1;
	public GameObject pista;

	public GameObject trampoline;
	public GameObject pogo;
	public GameObject jackhammer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only a value of 1 plays a sound; any other value does nothing.
	/// </summary>
	public void SoundEffect(int which) {
		// sound effect on frame.
		if (which == 1) 
			sounds.Instance.play_me_ohhhh ();
	}

	public void FinishGirl1Intro() {
		this.gameObject.SetActive (false);

		// When cinematic_play is set, progress is neither changed nor saved, and the flag is
		// cleared so it covers only this one intro.
		if (!gameplay_menu.cinematic_play) {
			globals.MN_WORLD1 = 1;

			// Slot 0 is raised from 0 to 1 only, so a higher stored value is kept.
			if (globals.MN_WORLD1_BUTT [0] == 0)
				globals.MN_WORLD1_BUTT [0] = 1;

			globals.save_globals ();
			Debug.Log ("Save values after intro.");
		} else {
			gameplay_menu.cinematic_play = false;
			Debug.Log ("Not save values after intro.");
		}

		gameplay_menu.cinematic_playing = false;

		// Audio is switched only when SV_MUSIC is exactly 1; for any other value neither source is
		// touched.
		if (globals.SV_MUSIC == 1) {
			this.gameObject.GetComponent<AudioSource> ().Stop ();
			pista.gameObject.GetComponent<AudioSource> ().Play ();
		}

		// pista must carry a gameplay_menu component, or GetComponent returns null and this call
		// throws.
		pista.gameObject.GetComponent<gameplay_menu> ().ShowUI ();
	}

	/// <summary>
	/// Same steps as FinishGirl1Intro, using the world 2 fields.
	/// </summary>
	public void FinishGirl2Intro() {
		this.gameObject.SetActive (false);

		if (!gameplay_menu.cinematic_play) {
			globals.MN_WORLD2 = 1;
			if (globals.MN_WORLD2_BUTT [0] == 0)
				globals.MN_WORLD2_BUTT [0] = 1;

			globals.save_globals ();
			Debug.Log ("Save values after intro2.");
		} else {
			gameplay_menu.cinematic_play = false;
			Debug.Log ("Not save values after intro.");
		}
	
		gameplay_menu.cinematic_playing = false;

		if (globals.SV_MUSIC == 1) {
			this.gameObject.GetComponent<AudioSource> ().Stop ();
			pista.gameObject.GetComponent<AudioSource> ().Play ();
		}

		pista.gameObject.GetComponent<gameplay_menu> ().ShowUI ();
	}

	public void FinishGirl3Intro() {
		this.gameObject.SetActive (false);

		if (!gameplay_menu.cinematic_play) {
			globals.MN_WORLD3 = 1;
			if (globals.MN_WORLD3_BUTT [0] == 0)
				globals.MN_WORLD3_BUTT [0] = 1;

			globals.save_globals ();
			Debug.Log ("Save values after intro3.");
		} else {
			gameplay_menu.cinematic_play = false;
			Debug.Log ("Not save values after intro.");
		}

		gameplay_menu.cinematic_playing = false;

		if (globals.SV_MUSIC == 1) {
			this.gameObject.GetComponent<AudioSource> ().Stop ();
			pista.gameObject.GetComponent<AudioSource> ().Play ();
		}

		pista.gameObject.GetComponent<gameplay_menu> ().ShowUI ();
	}

	public void FinishGirl4Intro() {
		this.gameObject.SetActive (false);

		if (!gameplay_menu.cinematic_play) {
			globals.MN_WORLD4 = 1;
			if (globals.MN_WORLD4_BUTT [0] == 0)
				globals.MN_WORLD4_BUTT [0] = 1;

			globals.save_globals ();
			Debug.Log ("Save values after intro4.");
		} else {
			gameplay_menu.cinematic_play = false;
			Debug.Log ("Not save values after intro.");
		}

		gameplay_menu.cinematic_playing = false;

		if (globals.SV_MUSIC == 1) {
			this.gameObject.GetComponent<AudioSource> ().Stop ();
			pista.gameObject.GetComponent<AudioSource> ().Play ();
		}

		pista.gameObject.GetComponent<gameplay_menu> ().ShowUI ();
	}

	public void StartGirlAct3() {
		Animator anim = this.girl1.gameObject.GetComponent<Animator> ();
		anim.SetTrigger ("act3");
	}

	public void SetGirl1Postion() {
		Vector3 new_position = this.girl1.transform.position;
		// Only x is changed; y and z keep girl1's current values before the end trigger fires.
		new_position.x = 0.51f;
		this.girl1.transform.position = new_position;

		Animator anim = this.girl1.GetComponent<Animator> ();
		anim.SetTrigger ("end");
	}

	public void SetGirl2Postion() {
		trampoline.SetActive (false);

		Animator anim = this.girl1.GetComponent<Animator> ();
		anim.SetTrigger ("end2");
	}

	/// <summary>
	/// Unlike the first two setters, this one fires no trigger, and SetGirl4Postion hides the
	/// jackhammer as well.
	/// </summary>
	public void SetGirl3Postion() {
		trampoline.SetActive (false);
		pogo.SetActive (false);
	}

	public void SetGirl4Postion() {
		trampoline.SetActive (false);
		pogo.SetActive (false);
		jackhammer.SetActive (false);
	}
}
