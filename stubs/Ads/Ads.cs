// Plain stand-ins for the ad services, not the services: nothing is fetched or shown; each call
// is kept for the host's status line.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool initialized;
		public static int shown;

		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static void Show() { shown++; }
	}
}

public static class AdsManager
{
	public static bool banner;
	public static int interstitials;

	public static void ShowBanner() { banner = true; }
	public static void HideBanner() { banner = false; }
	public static void ShowAdmobInterstitial() { interstitials++; }
	public static void ShowHeyzapInterstitial() { interstitials++; }
}
