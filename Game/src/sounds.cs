using UnityEngine;

/// <summary>
/// The game's sound effects, played once each on this object's AudioSource while sound is on.
/// </summary>
public class sounds : MonoBehaviour {

	public static sounds Instance;

	public AudioClip me_ohhhh;
	public AudioClip stars;
	public AudioClip hit_floor;
	public AudioClip coins_drop;
	public AudioClip poof;

	void Awake () {
		Instance = this;
	}

	public void play_me_ohhhh () { play (me_ohhhh); }
	public void play_stars () { play (stars); }
	public void play_hit_floor () { play (hit_floor); }
	public void play_coins_drop () { play (coins_drop); }
	public void play_poof () { play (poof); }

	void play (AudioClip clip) {
		if (globals.SV_SOUND == 1) {
			GetComponent<AudioSource> ().PlayOneShot (clip);
		}
	}
}
