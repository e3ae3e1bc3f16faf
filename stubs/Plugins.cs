// Stand-ins for the plug-ins the scene calls: Unity Ads, NGUI, AdMob and Google Analytics.
// Only the members the scripts call; no ad, tween or report leaves the machine.
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isSupported = true;
		public static bool initialized;
		public static int shown;
		public static void Initialize (string gameId, bool testMode) { initialized = true; }
		public static bool isReady () { return initialized; }
		public static void Show () { shown++; }
	}
}

// NGUI
public class UIPanel : MonoBehaviour {}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class TweenAlpha : MonoBehaviour {
	// True when last played forward (faded in).
	public bool forward;
	public void PlayForward () { forward = true; }
	public void PlayReverse () { forward = false; }
}

public class AdmobAd {
	static AdmobAd instance;
	public bool loaded;
	public int shown;
	public static AdmobAd Instance () {
		if (instance == null) instance = new AdmobAd ();
		return instance;
	}
	public void LoadInterstitialAd (bool hidden) { loaded = true; }
	public void ShowInterstitialAd () {
		if (loaded) { shown++; loaded = false; }
	}
}

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;
	public string screen;
	void Awake () { instance = this; }
	public void LogScreen (string title) { screen = title; }
}
