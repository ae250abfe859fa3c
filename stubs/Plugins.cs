// Stand-ins for the analytics and ad plug-ins, which print what was asked of them, and for the
// UI plug-in's label.
using UnityEngine;

public static class FlurryAndroid
{
	public static void logEvent(string eventName, bool isTimed) => Debug.Log("analytics event: " + eventName);
}

public static class androidCBBinding
{
	public static void cacheInterstitial() => Debug.Log("ad: cache interstitial");

	public static void showInterstitial() => Debug.Log("ad: show interstitial");
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}
