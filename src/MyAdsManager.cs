using UnityEngine;

public class MyAdsManager : MonoBehaviour {
	/// <summary>
	/// Static, so it can be called without an instance in the scene.
	/// </summary>
	public static void HideBanner(){
		Admob.hideBanner ();
	}
}
