using UnityEngine;

public class HintController : MonoBehaviour {
	public static HintController current;
	public GameObject hint;

	void Awake () {
		current = this;
	}

	/// <summary>
	/// Moves before showing; a repeat call only relocates the hint, already shown.
	/// </summary>
	public void showHintOne(Vector3 pos){
		hint.transform.position = pos;
		hint.SetActive (true);
	}

	public void hide(){
		hint.SetActive (false);
	}
}
