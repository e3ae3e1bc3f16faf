/*
 * Drives the match scene through Engine.Run one command string at a time and checks the screen
 * text, panel tweens, object activity, labels and statics that result. The constructor resets the
 * statics that tests change and builds a fresh Engine, whose Load runs Awake and Start. Ad
 * counters and the AdmobAd singleton are not reset, so tests record a count before acting. Helpers
 * find objects by name, active or not.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class, so the tests run one at a time: the scripts and the engine keep their state in statics.
public class MatchTests {
	Engine engine;

	public MatchTests () {
		// Clears every team flag, since a set flag would carry into the next test's labels.
		foreach (FieldInfo flag in typeof (Texture_changing).GetFields (BindingFlags.Public | BindingFlags.Static)) flag.SetValue (null, false);
		Advertisement.isSupported = true;
		Advertisement.initialized = false;
		Application.quit = false;
		AudioListener.volume = 1;
		Screen.width = 1280;
		Screen.height = 800;
		engine = new Engine ();
	}

	Secne_Manager Manager { get { return engine.manager; } }
	/// <summary>
	/// Uses the scene list, so inactive objects are found too, unlike GameObject.Find.
	/// </summary>
	GameObject Object (string name) { return GameObject.scene.Find (g => g.name == name); }
	bool In (string panel) { return Object (panel).GetComponent<TweenAlpha> ().forward; }
	bool Active (string name) { return Object (name).activeSelf; }
	string Text (string label) { return Object (label).GetComponent<UILabel> ().text; }

	[Fact]
	public void ClockCountsDownInWholeSecondsScaledToTheScreen () {
		// wait 0.1 is 5 frames; the match starts at 180 s, so 179.9 s shows 2:59, drawn at exactly
		// timerR on the 1280 by 800 default screen.
		Assert.StartsWith ("clock 2:59 at (590, 20, 100, 40)", engine.Run ("wait 0.1"));
		Secne_Manager.timer = 125.2f;
		// 125.2 s less one frame is 2 min 5 s, shown unpadded; the rectangle is timerR scaled by
		// 1920 / 1280 = 1.5 across and 1080 / 800 = 1.35 down, e.g. 590 times 1.5 = 885.
		Assert.StartsWith ("clock 2:5 at (885, 27, 150, 54)", engine.Run ("screen 1920 1080"));
		Secne_Manager.timer = 59.7f;
		// 59.7 s less 5 frames is 59.6 s, so 0:59.
		Assert.StartsWith ("clock 0:59 ", engine.Run ("wait 0.1"));
		engine.Run ("PressButton_Pause");
		Assert.StartsWith ("clock hidden", engine.Run ("wait 0.1"));
	}

	[Fact]
	public void FirstHalfEndsInHalfTime () {
		Texture_changing.ColorGreenSelected_Chile = true;
		Texture_changing.ColorSpainSelected_Opponent = true;
		engine.Run ("score 1 2");
		// Counts are not reset between tests, so the ad shown at half time is checked against this
		// one.
		int ads = Advertisement.shown;
		// 181 s is 9050 frames, past the first half's 180 s.
		engine.Run ("wait 181");
		Assert.Equal (0, Time.timeScale);
		Assert.True (In ("halftime"));
		Assert.False (In ("Pause") || Active ("control") || Active ("pause_control"));
		Assert.Equal ("1 2", Text ("scorelocal_half") + " " + Text ("scorevisiting_half"));
		Assert.Equal ("Chile Spain", Text ("Player2") + " " + Text ("Opponent2"));
		Assert.Equal (ads + 1, Advertisement.shown);
		// The timer is expected back above 179 once the half ends.
		Assert.True (Secne_Manager.timer > 179);
	}

	[Fact]
	public void SecondHalfSetsTimeRunning () {
		engine.Run ("wait 181");
		engine.Run ("Second_half");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Active ("control") && Active ("pause_control") && Active ("movecontrol"));
		Assert.True (In ("Pause"));
		Assert.False (In ("halftime"));
	}

	[Theory]
	[InlineData (3, 1, "You Win")]
	[InlineData (0, 2, "You Lose")]
	[InlineData (1, 1, "Game Drawn")]
	public void SecondHalfEndsTheMatchWithItsResult (int local, int visiting, string result) {
		Texture_changing.ColorGreenSelected_Belgium = true;
		engine.Run ("wait 181");
		engine.Run ("Second_half");
		engine.Run ("score " + local + " " + visiting);
		int ads = Advertisement.shown;
		engine.Run ("wait 181");
		Assert.Equal (0, Time.timeScale);
		Assert.True (In ("GameOver"));
		Assert.Equal (local + " " + visiting, Text ("scorelocal_over") + " " + Text ("scorevisiting_over"));
		Assert.Equal (result, Text ("wonlabel"));
		Assert.Equal ("Belgium", Text ("Player3"));
		Assert.False (Active ("control") || Active ("pause_control"));
		Assert.Equal (ads + 1, Advertisement.shown);
		// GameObject.Find skips inactive objects, so this also needs Secne_Manager still active.
		Assert.True (GameObject.Find ("Secne_Manager").GetComponent<Game_counter> ().Game_over);
	}

	[Fact]
	public void PauseFreezesTimeUntilResume () {
		Texture_changing.ColorGreenSelected_Germany = true;
		Texture_changing.ColorBelgiumSelected_Opponent = true;
		engine.Run ("score 2 0");
		engine.Run ("PressButton_Pause");
		float timer = Secne_Manager.timer;
		engine.Run ("wait 1");
		// While paused, timeScale 0 makes each frame's deltaTime 0, so 50 frames leave the timer
		// unchanged.
		Assert.Equal (timer, Secne_Manager.timer);
		Assert.True (In ("Resume"));
		Assert.False (Active ("control"));
		Assert.Equal ("2 0", Text ("scorelocal") + " " + Text ("scorevisiting"));
		Assert.Equal ("Germany Belgium", Text ("Player1") + " " + Text ("Opponent1"));
		engine.Run ("PressButton_Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.True (In ("Pause"));
	}

	[Fact]
	public void PauseHoldsInTheSecondHalf () {
		engine.Run ("wait 181");
		engine.Run ("Second_half");
		engine.Run ("PressButton_Pause");
		float timer = Secne_Manager.timer;
		engine.Run ("wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (timer, Secne_Manager.timer);
	}

	[Fact]
	public void QuitDialogFreezesTimeAndBlocksPause () {
		engine.Run ("PressButton_Escape");
		engine.Run ("PressButton_Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (In ("Quit"));
		Assert.False (Active ("control"));
		Assert.False (Manager.PauseBool);
		engine.Run ("PressButton_NO");
		Assert.False (In ("Quit"));
		Assert.Equal (1, Time.timeScale);
		// Pausing before opening the dialog keeps timeScale at 0 after NO dismisses it.
		engine.Run ("PressButton_Pause");
		engine.Run ("PressButton_Escape");
		engine.Run ("PressButton_NO");
		Assert.Equal (0, Time.timeScale);
		Assert.False (engine.ended);
		engine.Run ("PressButton_Escape");
		Assert.EndsWith ("quit asked for", engine.Run ("PressButton_Yes"));
		Assert.True (engine.ended);
	}

	[Fact]
	public void EscapeAndMainButtonLoadTheMenuAndAskForAnAd () {
		// levelToLoad is the string "main 1", not an index, so the frame ends the run.
		Assert.EndsWith ("level asked for: main 1", engine.Run ("key escape"));
		Assert.True (Manager.addonce1 && engine.ended);
		engine = new Engine ();
		int ads = Advertisement.shown;
		engine.Run ("PressButton_Main");
		Assert.Equal ("main 1", Application.levelToLoad);
		Assert.Equal (ads + 1, Advertisement.shown);
	}

	[Fact]
	public void RestartBeginsANewMatch () {
		engine.Run ("score 1 0");
		engine.Run ("wait 181");
		engine.Run ("PressButton_Restart");
		// Not ended: any level request other than the loaded index, or a quit, would have ended
		// the run.
		Assert.False (engine.ended);
		Assert.Equal (180, Secne_Manager.timer);
		Assert.Equal (0, Game_counter.counter);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, InGameState_Script.score_local);
		engine.Run ("wait 0.1");
		Assert.False (Manager.Half_time);
		Assert.True (In ("Pause"));
	}

	[Fact]
	public void StoreButtonOpensTheStorePage () {
		// This button asks for a store page URL and does not quit.
		Assert.Contains ("url asked for: https://play.google.com/store/apps/details?id=com.example.soccergame", engine.Run ("PressButton_Quit"));
		Assert.False (engine.ended);
	}

	[Fact]
	public void TeamLabelsShowTheFirstFlagSet () {
		engine.Run ("wait 0.1");
		Assert.Equal ("", Text ("Playercon") + Text ("Opponentcon"));
		// Two flags on each side: the expected labels are those of the earlier declared field on
		// each side.
		engine.Run ("team ColorBlueSelected_Italy ColorGreenSelected_Colombia ColorUrugaySelected_Opponent ColorColombiaSelected_Opponent");
		Assert.Equal ("Itlay Urugay", Text ("Playercon") + " " + Text ("Opponentcon"));
		Texture_changing.ColorBlueSelected_Italy = false;
		Texture_changing.ColorGreenSelected_Colombia = false;
		engine.Run ("wait 0.1");
		Assert.Equal ("Itlay", Text ("Playercon"));
	}

	[Fact]
	public void ListenerPausesWhileFrozenOrMuted () {
		engine.Run ("PressButton_Pause");
		Assert.True (AudioListener.pause);
		engine.Run ("PressButton_Resume");
		Assert.False (AudioListener.pause);
		engine.Run ("volume 0");
		Assert.Equal (1, Time.timeScale);
		Assert.True (AudioListener.pause);
	}

	[Fact]
	public void StartRequestsAdsAndLogsTheScreen () {
		Assert.True (AdmobAd.Instance ().loaded && Advertisement.initialized);
		Assert.Equal ("Game Play Real Football", GoogleAnalytics.instance.screen);
	}

	[Fact]
	public void AdmobShowsWhereUnityAdsAreNotSupported () {
		StringWriter log = new StringWriter ();
		// Debug.Log writes to standard error, so capturing it shows the message logged during
		// load.
		Console.SetError (log);
		// Set before the new Engine so Load's Awake and Start see Unity Ads as unsupported.
		Advertisement.isSupported = false;
		Advertisement.initialized = false;
		engine = new Engine ();
		Assert.Contains ("Platform not supported", log.ToString ());
		int admob = AdmobAd.Instance ().shown;
		engine.Run ("wait 181");
		// With Unity Ads unsupported, the half-time ad goes to AdmobAd, which is loaded again
		// afterwards.
		Assert.Equal (admob + 1, AdmobAd.Instance ().shown);
		Assert.True (AdmobAd.Instance ().loaded);
	}
}
