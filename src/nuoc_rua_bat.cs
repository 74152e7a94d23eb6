using UnityEngine;

public class nuoc_rua_bat : MonoBehaviour {


	public GameObject nuoc_rua,par;
	/// <summary>
	/// Cleared on the first trigger, so the effect and the scene load happen only once.
	/// </summary>
	bool ready =true;

	// Use this for initialization
	void Start () {
	
	}

	void loadMan(){
		Application.LoadLevel ("421");
	}


	void OnTriggerEnter2D(){
		if (ready) {
			ready=false;
			nuoc_rua.SetActive(true);
			Instantiate(par,Vector3.zero, Quaternion.identity);
			// The 1 s delay lets the effect play before scene "421" loads.
			Invoke("loadMan",1f);
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
