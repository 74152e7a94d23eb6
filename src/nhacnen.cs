using UnityEngine;

public class nhacnen : MonoBehaviour {

	public static nhacnen nhac_nen;

	// Use this for initialization
	void Start () {
		// The first instance is kept across scene loads so the music never restarts; any later
		// copy is destroyed.
		if (nhac_nen == null) {
			nhac_nen = this;
		} else {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
