// Plain stand-in for the Admob ads plugin: no ad service is reached; it only keeps whether the banner is shown.
public class Admob {
	public static bool bannerShown;
	public static void hideBanner() { bannerShown = false; }
}
