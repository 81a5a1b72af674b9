// Stand-ins for the ad networks' SDKs and the Android AdMob plugin: no network is reached. Each
// keeps the state its calls give it and prints one line `ad ...`, naming the network and the id,
// when it shows an ad; none shows one before it was set up or an ad was requested.
using UnityEngine;

namespace com.example.googleplayplugin
{
	// The plugin's Java class, made through AndroidJavaObject; a requested interstitial loads at once.
	public class playads
	{
		string unitId;
		bool loaded;

		public void playintads(string id)
		{
			unitId = id;
			loaded = true;
		}

		public bool isInterstitialLoaded() { return loaded; }

		// Showing uses the loaded interstitial up.
		public void displayInterstitial()
		{
			if (!loaded)
				return;
			loaded = false;
			Engine.Print("ad admob interstitial " + unitId);
		}
	}
}

namespace Chartboost
{
	public static class CBBinding
	{
		static string appId;

		public static void init(string id, string signature) { appId = id; }

		public static void showInterstitial(string location)
		{
			if (appId != null)
				Engine.Print("ad chartboost interstitial " + appId + " " + location);
		}
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static string publisherId;

	public static void start(string id, int flags) { publisherId = id; }
}

public static class HZInterstitialAd
{
	public static void show(string tag)
	{
		if (HeyzapAds.publisherId != null)
			Engine.Print("ad heyzap interstitial " + HeyzapAds.publisherId);
	}
}

// Leadbolt's AdController: an ad is cached for the section, then shown.
public static class AdController
{
	public const string TYPE_DISPLAY = "display";
	static string sectionId, adType;
	static bool cached;

	public static void initAdWithSectionId(string id, string type)
	{
		sectionId = id;
		adType = type;
	}

	public static void loadAdToCache() { cached = sectionId != null; }

	public static void loadAd()
	{
		if (!cached)
			return;
		cached = false;
		Engine.Print("ad leadbolt " + adType + " " + sectionId);
	}
}
