// Stand-ins for the ad, leaderboard, native dialog and billing plug-ins: each call prints one line
// naming itself and its arguments, and nothing else happens. No purchase is ever paid.
using System;

public class AdmobAd
{
	public enum BannerAdType { Banner }
	public enum AdLayout { Center }

	private static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }
	public void LoadBannerAd(BannerAdType type, AdLayout layout) { Console.WriteLine("AdmobAd.LoadBannerAd " + type + " " + layout); }
	public void HideBannerAd() { Console.WriteLine("AdmobAd.HideBannerAd"); }
	public void LoadInterstitialAd(bool show) { Console.WriteLine("AdmobAd.LoadInterstitialAd " + show); }
	public void SetTestMode(bool on) { Console.WriteLine("AdmobAd.SetTestMode " + on); }
}

public static class Heyzap
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(int flags) { Console.WriteLine("Heyzap.start " + flags); }
	public static void showLeaderboards() { Console.WriteLine("Heyzap.showLeaderboards"); }
	public static void showLeaderboards(string levelId) { Console.WriteLine("Heyzap.showLeaderboards " + levelId); }
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(int flags) { Console.WriteLine("HeyzapAds.start " + flags); }
}

public class SmartIAP
{
	private static SmartIAP instance = new SmartIAP();

	public static SmartIAP Instance() { return instance; }
	public void Purchase(string productId) { Console.WriteLine("SmartIAP.Purchase " + productId + ": not paid"); }
}

namespace NativeToolbox
{
	public static class DialogKit
	{
		public enum DialogIconType { DIALOG_ICON_NONE }

		public static void CreateMessageBox(string id, string title, string message, DialogIconType icon, string button1, string button2, string button3)
		{
			Console.WriteLine("DialogKit.CreateMessageBox " + id + ": " + title + " " + message + " [" + button1 + "] [" + button2 + "] [" + button3 + "]");
		}
	}
}
