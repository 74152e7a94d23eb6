/*
 * Turns a clicked object into a scene navigator: the GameNext value set on the component picks
 * which level Application.LoadLevel opens. Every click first hides the Admob banner. Only the Home
 * choice has extra logic, driven by isEnd and the per-instance showEndOnce flag, which can reveal
 * menu1 and menu2 instead of leaving the scene.
 */
using UnityEngine;



public class NextScreen : MonoBehaviour {

	public enum Next
	{
		Game2, Game3,Game31,Game32,Game33, Game4, Game41,Game421,Game422,Game431,Game432, Home
	}

    public GameObject menu1,menu2;
    public bool isEnd;
    private bool showEndOnce = true;
    private TestConnect Connect;
	public Next GameNext;



// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Unity calls this when the pointer presses on this object's collider.
	/// </summary>
	void OnMouseDown()
	{
		Admob.hideBanner ();

		switch (GameNext) {
		case Next.Game2:
			Application.LoadLevel("man2");
			break;
		case Next.Game3:
			Application.LoadLevel("man3");
			break;
		case Next.Game31:
			Application.LoadLevel("man31");
			break;
		case Next.Game32:
			Application.LoadLevel("man3.2");
			break;
		case Next.Game33:
			Application.LoadLevel("man33");
			break;
		case Next.Game4:
			Application.LoadLevel("man4");
			break;
		case Next.Game41:
			Application.LoadLevel("man41");
			break;
		case Next.Game421:
			Application.LoadLevel("421");
			break;
		case Next.Game422:
			Application.LoadLevel("422");
			break;
		case Next.Game431:
			Application.LoadLevel("431");
			break;
		case Next.Game432:
			Application.LoadLevel("432");
			break;
		case Next.Home:
            if (isEnd)
            {
                if (showEndOnce)
                {
                    // The first end tap shows the menus if connected, otherwise loads home.
                    // Every later tap loads home.
                    showEndOnce = false;
                    // If no object named LoadAdsApp exists, Find returns null and this line
                    // throws.
                    Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
                    if (Connect.Connected)
                    {
                        MyAdsManager.HideBanner();
                        // Clears the FullScreen flag on the Main Camera as well as hiding the
                        // banner through MyAdsManager.
                        GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner = false;
                        menu1.SetActive(true);
                        menu2.SetActive(true);
                    }
                    else
                        Application.LoadLevel("home");
                }
                else
                    Application.LoadLevel("home");
            }
            else
                Application.LoadLevel("home");
			break;
			}
	}
}
