/*
 * Hides the Admob banner on start; a click plays sound 0, then loads home half a second later.
 */
using UnityEngine;



public class Play_star : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Admob.hideBanner ();
	}

	void loadMan()
	{
		Application.LoadLevel ("home");

	}


	void OnMouseDown()
	{
		AudioContainer.current.play (0);
		Invoke ("loadMan", .5f);

	}
}
