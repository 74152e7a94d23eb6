/*
 * Every five seconds, shows the hint at this object's first child, if it has any children.
 */
using UnityEngine;

public class showhin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		showhint ();
	}

	void showhint(){
		foreach (Transform child in gameObject.transform) {
			if(child != null){
				HintController.current.showHintOne(child.transform.position);
				break;
			}
		}
		Invoke ("showhint",5f);
	}
}
