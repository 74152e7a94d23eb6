using UnityEngine;

public class GameM : MonoBehaviour {
	public static bool xong;
	/// <summary>
	/// How many stains have been wiped.
	/// </summary>
	public static int ao;
}
