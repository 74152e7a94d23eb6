using UnityEngine;

public class TestConnect : MonoBehaviour {
	public bool Connected;

	void Start () {
		// Read once at Start; later connectivity changes are not seen.
		Connected = Application.internetReachability != NetworkReachability.NotReachable;
	}
}
