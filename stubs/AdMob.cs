// Stand-in for the AdMob ad plug-in, not the ad service: no banner shows until the host asks for
// one (the example's `ad H` command).
public class AdMob
{
	public static bool isShowingAd;
	public static float adHeight;

	public static void ShowBanner(float height)
	{
		isShowingAd = true;
		adHeight = height;
		UnityEngine.Host.Say("ad: banner " + height + " px high");
	}
}
