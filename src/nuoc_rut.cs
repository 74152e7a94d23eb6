/*
 * Removes its own game object whenever des runs.
 */
using UnityEngine;

public class nuoc_rut : MonoBehaviour {

	void des(){
		Destroy (gameObject);
	}

}
