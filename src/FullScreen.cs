using UnityEngine;

public class FullScreen : MonoBehaviour {
	/// <summary>
	/// The end screen's first home tap clears this when connected.
	/// </summary>
	public bool EnableBanner = true;
}
