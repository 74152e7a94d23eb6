using UnityEngine;

public class AudioContainer : MonoBehaviour {
	public static AudioContainer current;
	public AudioClip[] clips;

	void Awake () {
		current = this;
	}

	/// <summary>
	/// i indexes clips; an out-of-range index throws. Needs an AudioSource on this object.
	/// </summary>
	public void play(int i){
		GetComponent<AudioSource> ().PlayOneShot (clips [i]);
	}
}
