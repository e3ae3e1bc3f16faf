/*
 * Runs one match on top of Unity. It keeps a countdown clock of two 180-second halves and drives
 * the half-time, game-over, pause and quit panels, and it shows interstitial ads at set moments.
 * Button handlers and the clock only set flags. Each frame, Update re-applies the panel tweens,
 * control activation and Time.timeScale from those flags, so the order of its blocks decides which
 * setting wins in a frame. The static timer, Game_counter.counter and InGameState_Script scores
 * are shared with other scripts, and team names come from static selection flags on
 * Texture_changing.
 */
using UnityEngine;
using UnityEngine.Advertisements;


	public class Secne_Manager : MonoBehaviour {

	/// <summary>
	/// While true, Update subtracts the frame's scaled delta time from timer; Start sets it.
	/// </summary>
	public static bool timeStarted;
	public bool Half_time;
	public float timer1;

	public bool Game_over;
	public bool display;
    public UIPanel Pause;
    public UIPanel Resume;
    public UIPanel halftime;
	public UIPanel GameOver;
	public UIPanel Quit;
	public UIPanel bcmove;
    public bool PauseBool;
    public bool ResumeBool;
	public bool HalftimeBool;
	public bool SecondHalfBool;
	public bool timeGameOverBool;

    public bool Quitbool;
    public bool Quitbool1;
	/// <summary>
	/// Whether OnGUI draws the clock; Update sets it from Time.timeScale.
	/// </summary>
	public bool viewbool;


	public UILabel wonlabel;
	
	public UILabel Playercon;
	public UILabel Opponentcon;

	public UILabel scorelocal;
	public UILabel scorevisiting;
	public UILabel scorelocal_over;
	public UILabel scorevisiting_over;
	public UILabel scorelocal_half;
	public UILabel scorevisiting_half;
	public UILabel Player1;
	public UILabel Player2;
	public UILabel Player3;
	public UILabel Opponent1;
	public UILabel Opponent2;
	public UILabel Opponent3;
	
	/// <summary>
	/// Seconds left in the current half, static so other scripts see the same clock; reloaded to
	/// 180 at kickoff and at half time.
	/// </summary>
	public static float timer = 0;
	
	public bool pause;
	public GUIStyle font;
	public Rect timerR;
	public GameObject control;
	public GameObject secne;
	public bool adds;

	public GameObject pause_control;
	/// <summary>
	/// Limits the half-time ad to the first frame of half time.
	/// </summary>
	public bool once;
	public UILabel textlabel ;
	public GameObject movecontrol;

	public bool stage1;
	public bool stage2;
	public bool stage3;
	/// <summary>
	/// Set once the pause, half-time or game-over panel has been shown, so that panel's team labels
	/// keep refreshing every frame afterwards; overstage also keeps game over from requesting a
	/// second ad.
	/// </summary>
	public bool pausestage;
	public bool halfstage;
	public bool overstage;
	public static bool Speaker2;
	/// <summary>
	/// One-shot request for an ad on the next Update, cleared as soon as it is served.
	/// </summary>
	public bool addonce1;
	// Use this for initialization
	void Start () {
		// Loads an interstitial up front so one may already be ready when half time or game over
		// asks for it.
		AdmobAd.Instance().LoadInterstitialAd(true);
		Quitbool1 = false; adds = true; stage1 = true;

		// Each half lasts 180 seconds; the same value is restored when the first half ends.
		timer = 180f;
		timeStarted = true;
		timer1 = 10;

		// Resetting the shared half counter here is what lets a restarted scene begin again at the
		// first half.
		Game_counter.counter = 0;
        Game_over = false;
		display = true;
		once = true;
		// Time.timeScale is global and outlives a scene load, so a scene entered from a frozen
		// menu would otherwise stay frozen.
		Time.timeScale = 1;
		if(GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen("Game Play Real Football");
		if (Advertisement.isSupported) { 
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Prefers a ready Unity Ads video; otherwise shows the AdMob interstitial and loads the
		// next one so a later request has something to show.
		if(addonce1)
		{
			if (Advertisement.isReady())
			{
				Advertisement.Show();
			}
			else
			{					
				AdmobAd.Instance().ShowInterstitialAd();
				AdmobAd.Instance().LoadInterstitialAd(true);
			}
			addonce1=false;
		}

		// In each name chain the first true flag wins; if no flag is true the label keeps whatever
		// text it had.
		if (pausestage) {
			if(Texture_changing.ColorGreenSelected_Brazil){
				Player1.text = "Brazil";
			}
			else if(Texture_changing.ColorBlueSelected_Italy){
				Player1.text = "Itlay";
			}
			else if(Texture_changing.ColorRedSelected_Portugal){
				Player1.text = "Portugal";
			}
			else if(Texture_changing.ColorGreenSelected_Argentina){
				Player1.text = "Argentina";
			}
			else if(Texture_changing.ColorGreenSelected_Chile){
				Player1.text = "Chile";
			}
			else if(Texture_changing.ColorGreenSelected_Urugay){
				Player1.text = "Urugay";
			}
			else if(Texture_changing.ColorGreenSelected_Germany){
				Player1.text = "Germany";
			}
			else if(Texture_changing.ColorGreenSelected_Spain){
				Player1.text = "Spain";
			}
			else if(Texture_changing.ColorGreenSelected_Belgium){
				Player1.text = "Belgium";
			}
			else if(Texture_changing.ColorGreenSelected_Colombia){
				Player1.text = "Colombia";
			}
			
			if(Texture_changing.ColorGreenSelected_Opponent)
			{
				Opponent1.text = "Brazil";
			}
			else if(Texture_changing.ColorBlueSelected_Opponent)
			{
				Opponent1.text = "Itlay";
			}
			else if(Texture_changing.ColorRedSelected_Opponent)
			{
				Opponent1.text = "Portugal";
			}
			else if(Texture_changing.ColorArgentinaSelected_Opponent)
			{
				Opponent1.text = "Argentina";
			}
			else if(Texture_changing.ColorChileSelected_Opponent)
			{
				Opponent1.text = "Chile";
			}
			else if(Texture_changing.ColorUrugaySelected_Opponent)
			{
				Opponent1.text = "Urugay";
			}
			else if(Texture_changing.ColorGermanySelected_Opponent)
			{
				Opponent1.text = "Germany";
			}
			else if(Texture_changing.ColorSpainSelected_Opponent)
			{
				Opponent1.text = "Spain";
			}
			else if(Texture_changing.ColorBelgiumSelected_Opponent)
			{
				Opponent1.text = "Belgium";
			}
			else if(Texture_changing.ColorColombiaSelected_Opponent)
			{
				Opponent1.text = "Colombia";
			}
		}

		if (halfstage) {
			if(Texture_changing.ColorGreenSelected_Brazil){
				Player2.text = "Brazil";
			}
			else if(Texture_changing.ColorBlueSelected_Italy){
				Player2.text = "Itlay";
			}
			else if(Texture_changing.ColorRedSelected_Portugal){
				Player2.text = "Portugal";
			}
			else if(Texture_changing.ColorGreenSelected_Argentina){
				Player2.text = "Argentina";
			}
			else if(Texture_changing.ColorGreenSelected_Chile){
				Player2.text = "Chile";
			}
			else if(Texture_changing.ColorGreenSelected_Urugay){
				Player2.text = "Urugay";
			}
			else if(Texture_changing.ColorGreenSelected_Germany){
				Player2.text = "Germany";
			}
			else if(Texture_changing.ColorGreenSelected_Spain){
				Player2.text = "Spain";
			}
			else if(Texture_changing.ColorGreenSelected_Belgium){
				Player2.text = "Belgium";
			}
			else if(Texture_changing.ColorGreenSelected_Colombia){
				Player2.text = "Colombia";
			}
			
			if(Texture_changing.ColorGreenSelected_Opponent)
			{
				Opponent2.text = "Brazil";
			}
			else if(Texture_changing.ColorBlueSelected_Opponent)
			{
				Opponent2.text = "Itlay";
			}
			else if(Texture_changing.ColorRedSelected_Opponent)
			{
				Opponent2.text = "Portugal";
			}
			else if(Texture_changing.ColorArgentinaSelected_Opponent)
			{
				Opponent2.text = "Argentina";
			}
			else if(Texture_changing.ColorChileSelected_Opponent)
			{
				Opponent2.text = "Chile";
			}
			else if(Texture_changing.ColorUrugaySelected_Opponent)
			{
				Opponent2.text = "Urugay";
			}
			else if(Texture_changing.ColorGermanySelected_Opponent)
			{
				Opponent2.text = "Germany";
			}
			else if(Texture_changing.ColorSpainSelected_Opponent)
			{
				Opponent2.text = "Spain";
			}
			else if(Texture_changing.ColorBelgiumSelected_Opponent)
			{
				Opponent2.text = "Belgium";
			}
			else if(Texture_changing.ColorColombiaSelected_Opponent)
			{
				Opponent2.text = "Colombia";
			}
		}

		if (overstage) {
			if(Texture_changing.ColorGreenSelected_Brazil){
				Player3.text = "Brazil";
			}
			else if(Texture_changing.ColorBlueSelected_Italy){
				Player3.text = "Itlay";
			}
			else if(Texture_changing.ColorRedSelected_Portugal){
				Player3.text = "Portugal";
			}
			else if(Texture_changing.ColorGreenSelected_Argentina){
				Player3.text = "Argentina";
			}
			else if(Texture_changing.ColorGreenSelected_Chile){
				Player3.text = "Chile";
			}
			else if(Texture_changing.ColorGreenSelected_Urugay){
				Player3.text = "Urugay";
			}
			else if(Texture_changing.ColorGreenSelected_Germany){
				Player3.text = "Germany";
			}
			else if(Texture_changing.ColorGreenSelected_Spain){
				Player3.text = "Spain";
			}
			else if(Texture_changing.ColorGreenSelected_Belgium){
				Player3.text = "Belgium";
			}
			else if(Texture_changing.ColorGreenSelected_Colombia){
				Player3.text = "Colombia";
			}
			
			if(Texture_changing.ColorGreenSelected_Opponent)
			{
				Opponent3.text = "Brazil";
			}
			else if(Texture_changing.ColorBlueSelected_Opponent)
			{
				Opponent3.text = "Itlay";
			}
			else if(Texture_changing.ColorRedSelected_Opponent)
			{
				Opponent3.text = "Portugal";
			}
			else if(Texture_changing.ColorArgentinaSelected_Opponent)
			{
				Opponent3.text = "Argentina";
			}
			else if(Texture_changing.ColorChileSelected_Opponent)
			{
				Opponent3.text = "Chile";
			}
			else if(Texture_changing.ColorUrugaySelected_Opponent)
			{
				Opponent3.text = "Urugay";
			}
			else if(Texture_changing.ColorGermanySelected_Opponent)
			{
				Opponent3.text = "Germany";
			}
			else if(Texture_changing.ColorSpainSelected_Opponent)
			{
				Opponent3.text = "Spain";
			}
			else if(Texture_changing.ColorBelgiumSelected_Opponent)
			{
				Opponent3.text = "Belgium";
			}
			else if(Texture_changing.ColorColombiaSelected_Opponent)
			{
				Opponent3.text = "Colombia";
			}
		}

		// Unlike the panel labels, these two are refreshed every frame whatever stage is active.
		if(Texture_changing.ColorGreenSelected_Brazil){
			Playercon.text = "Brazil";
		}
		else if(Texture_changing.ColorBlueSelected_Italy){
			Playercon.text = "Itlay";
		}
		else if(Texture_changing.ColorRedSelected_Portugal){
			Playercon.text = "Portugal";
		}
		else if(Texture_changing.ColorGreenSelected_Argentina){
			Playercon.text = "Argentina";
		}
		else if(Texture_changing.ColorGreenSelected_Chile){
			Playercon.text = "Chile";
		}
		else if(Texture_changing.ColorGreenSelected_Urugay){
			Playercon.text = "Urugay";
		}
		else if(Texture_changing.ColorGreenSelected_Germany){
			Playercon.text = "Germany";
		}
		else if(Texture_changing.ColorGreenSelected_Spain){
			Playercon.text = "Spain";
		}
		else if(Texture_changing.ColorGreenSelected_Belgium){
			Playercon.text = "Belgium";
		}
		else if(Texture_changing.ColorGreenSelected_Colombia){
			Playercon.text = "Colombia";
		}
		
		if(Texture_changing.ColorGreenSelected_Opponent)
		{
			Opponentcon.text = "Brazil";
		}
		else if(Texture_changing.ColorBlueSelected_Opponent)
		{
			Opponentcon.text = "Itlay";
		}
		else if(Texture_changing.ColorRedSelected_Opponent)
		{
			Opponentcon.text = "Portugal";
		}
		else if(Texture_changing.ColorArgentinaSelected_Opponent)
		{
			Opponentcon.text = "Argentina";
		}
		else if(Texture_changing.ColorChileSelected_Opponent)
		{
			Opponentcon.text = "Chile";
		}
		else if(Texture_changing.ColorUrugaySelected_Opponent)
		{
			Opponentcon.text = "Urugay";
		}
		else if(Texture_changing.ColorGermanySelected_Opponent)
		{
			Opponentcon.text = "Germany";
		}
		else if(Texture_changing.ColorSpainSelected_Opponent)
		{
			Opponentcon.text = "Spain";
		}
		else if(Texture_changing.ColorBelgiumSelected_Opponent)
		{
			Opponentcon.text = "Belgium";
		}
		else if(Texture_changing.ColorColombiaSelected_Opponent)
		{
			Opponentcon.text = "Colombia";
		}

		// Any frozen state hides the clock and pauses the listener; normal speed shows the clock and
		// unpauses it. A time scale strictly between 0 and 1 leaves both as they were.
		if(Time.timeScale <= 0){
			AudioListener.pause = true;
			viewbool = false;
		}
		else if(Time.timeScale == 1){
			viewbool = true;
			AudioListener.pause = false;
		}		
		// A muted listener is paused even at normal time scale, overriding the unpause just above.
		if(AudioListener.volume == 0){
			AudioListener.pause = true;
		}

		     // While the quit prompt is open, time stays frozen and the controls stay hidden.
		     // Otherwise control is re-enabled here every frame, but later blocks in the same
		     // Update may switch it off again, and the last SetActive call wins.
		     if (Quitbool1) {
			
			Time.timeScale = 0f;
			Quit.GetComponent<TweenAlpha> ().PlayForward ();
			Pause.GetComponent<TweenAlpha> ().PlayReverse ();
			control.SetActive(false);

		} else if (!Quitbool1) {
			
			Quit.GetComponent<TweenAlpha> ().PlayReverse ();
			control.SetActive(true);
		}

	if (Input.GetKeyDown("escape"))
		{ 
			Application.LoadLevel("main 1");
			addonce1=true;
		}
	// The ad is requested only on the first game-over frame, because overstage is latched right
	// after the check. The scores and result text are rewritten every frame. If none of won, lose
	// or equal is true, wonlabel keeps its old text.
	if(Game_over)
        {	if(!overstage) addonce1=true;
			SecondHalfBool =false; Half_time = false;
			Time.timeScale = 0f; overstage = true;
			scorelocal_over.text = "" + InGameState_Script.score_local; scorevisiting_over.text = "" + InGameState_Script.score_visiting; 
			GameOver.GetComponent<TweenAlpha> ().PlayForward();
			Pause.GetComponent<TweenAlpha> ().PlayReverse();
			secne = GameObject.Find("Main Camera");
			if(secne.GetComponent<InGameState_Script>().won == true){
				wonlabel.text = "You Win";
			}
			else if(secne.GetComponent<InGameState_Script>().lose == true){
				wonlabel.text = "You Lose"; 
			}
			else if(secne.GetComponent<InGameState_Script>().equal == true){
				wonlabel.text = "Game Drawn"; 
			}
		
			
		}
		if(!Game_over)
		{
			GameOver.GetComponent<TweenAlpha> ().PlayReverse();
			Pause.GetComponent<TweenAlpha> ().PlayForward();
			movecontrol.SetActive(false);
		}
		// Half time freezes play and swaps the pause button for the half-time panel until
		// Second_half is called.
		if(Half_time)
		{
			Time.timeScale = 0;
			scorelocal_half.text = "" + InGameState_Script.score_local; scorevisiting_half.text = "" + InGameState_Script.score_visiting; 
			movecontrol.SetActive(false);
			Pause.GetComponent<TweenAlpha> ().PlayReverse();
			halftime.GetComponent<TweenAlpha> ().PlayForward();
			control.SetActive(false); pause_control.SetActive(false);
			halfstage = true;
			if(once)
			{
				if (Advertisement.isReady())
				{
					Advertisement.Show();
				}
				else
				{					
					AdmobAd.Instance().ShowInterstitialAd();
					AdmobAd.Instance().LoadInterstitialAd(true);
				}
				once=false;
			}
		}
		if(!Half_time)
		{
			halftime.GetComponent<TweenAlpha> ().PlayReverse();
		}
		// SecondHalfBool stays true after Second_half, so every frame forces time back to 1 and
		// clears Half_time. The pause check further down runs after this block and can still
		// refreeze the game in the same frame.
		if(SecondHalfBool)
		{
			movecontrol.SetActive(true);
			Time.timeScale = 1;
			pause_control.SetActive(true);
			Half_time = false;
			adds = false;
			halftime.GetComponent<TweenAlpha> ().PlayReverse();
			Pause.GetComponent<TweenAlpha> ().PlayForward();
			control.SetActive(true);
		}

		// Time.deltaTime is already scaled, so the countdown stops whenever timeScale is 0.
		if (timeStarted) {
			timer -= Time.deltaTime;
			}
		if(!display)
		{
			Time.timeScale = 0;
		}		
		// For example, the first time the timer reaches zero the counter goes from 0 to 1, the
		// timer reloads to 180 with any overshoot dropped, and half time begins. The second time
		// it reaches zero the counter becomes 2 and the match ends. With time frozen the timer
		// stays at or below zero, so the counter keeps rising each frame and matches neither
		// branch.
		if (timer <= 0){

			Game_counter.counter++; Debug.Log(Game_counter.counter);
			if(Game_counter.counter == 1) 
			{
				timer = 180f;
				Half_time = true;	
							
			}

			else if (Game_counter.counter == 2)
			{ Game_over = true;
				control.SetActive(false);
				Time.timeScale = 0f;
			}
		}
		// Pausing shows the resume panel and current score unless the quit prompt has priority.
		if(PauseBool && !Quitbool1)
		{
			Pause.GetComponent<TweenAlpha> ().PlayReverse();
			Resume.GetComponent<TweenAlpha> ().PlayForward();
			scorelocal.text = "" + InGameState_Script.score_local; scorevisiting.text = "" + InGameState_Script.score_visiting; 
			pausestage = true;movecontrol.SetActive(false);
			control.SetActive (false);
		}
		// Needed during the second half because the SecondHalfBool block above resets timeScale to
		// 1 every frame.
		if(PauseBool && SecondHalfBool)
		{
			Time.timeScale = 0;
			Pause.GetComponent<TweenAlpha> ().PlayReverse();
			control.SetActive (false);
		}
		if(!PauseBool && Game_over)
		{
			movecontrol.SetActive(false);
			control.SetActive (false);
		}
		// Normal play restores the pause button and the movement controls.
		if(!PauseBool && !Half_time && !Game_over)
		{
			Pause.GetComponent<TweenAlpha> ().PlayForward();
			Resume.GetComponent<TweenAlpha> ().PlayReverse();
			movecontrol.SetActive(true);
		}
		// Clears PauseBool and swaps the panels back but leaves timeScale alone;
		// PressButton_Resume is what restores time.
		if(ResumeBool)
		{
			PauseBool = false;
			control.SetActive (false);
			Pause.GetComponent<TweenAlpha> ().PlayForward();
			Resume.GetComponent<TweenAlpha> ().PlayReverse();
		}
		}

	/// <summary>
	/// Ignored while the quit prompt is open; Update then shows the resume panel from PauseBool.
	/// </summary>
	public void PressButton_Pause()
	{	if(!Quitbool1)
		{
			Debug.Log("a");
			Time.timeScale = 0f;
			PauseBool = true;	
		}
	}


	public void PressButton_Resume()
		{
		Time.timeScale = 1;
		PauseBool = false;
		Pause.GetComponent<TweenAlpha> ().PlayForward();
		Resume.GetComponent<TweenAlpha> ().PlayReverse();
	}
	public void PressButton_Main()
		{
		addonce1=true;
		Application.LoadLevel("main 1");
	}
	
	/// <summary>
	/// Reloads the current scene; Start then resets the timer, the half counter and timeScale.
	/// </summary>
	public void PressButton_Restart()
		{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Opens the game's store page in the browser.
	/// </summary>
	public void PressButton_Quit()
		{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.soccergame");
	}
	/// <summary>
	/// Only sets the flag; the freeze and the prompt tween are applied by the next Update.
	/// </summary>
	public void PressButton_Escape()
		{
		Quitbool1 = true;
	}
		
	public void PressButton_Yes()
		{
			Application.Quit();
	}
	
	/// <summary>
	/// Time resumes only if no pause, half time or game over should keep it frozen.
	/// </summary>
	public void PressButton_NO()
		{
		Quit.GetComponent<TweenAlpha> ().PlayReverse();
		Quitbool1 = false;
		if(!PauseBool && !Half_time && !Game_over) Time.timeScale = 1;
	}
	
	public void GameComplete()
	{
	
	}

	/// <summary>
	/// Starts the second half; see the SecondHalfBool block in Update for how long its effect
	/// lasts.
	/// </summary>
	public void Second_half(){
		SecondHalfBool = true;	
	}

	/// <summary>
	/// Reference layout the GUI is authored in; on a 1920x1080 screen OnGUI scales by 1.5
	/// horizontally and 1.35 vertically.
	/// </summary>
	private float native_width = 1280f;
	private float native_height = 800f;
	public void OnGUI()
	{
		// Lower depth draws on top of other OnGUI calls, so the clock stays above them.
		GUI.depth = -1200;	
		
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, 
		                            new Vector3(rx, ry, 1));

		// Seconds are whole seconds, rounded down and not zero-padded: a timer of 125.2 shows "2:5".
		float minutes = Mathf.Floor (timer / 60);
		// Seconds are whole seconds, not zero-padded: a timer of 125.2 shows "2:5".
		float seconds = timer % 60;
		if(display == true)
		{	
			if (viewbool){
				GUI.Box (timerR, minutes + ":" + Mathf.FloorToInt(seconds),font);
			}
		// Keeps both control groups hidden while the clock is displayed after the match ends.
		if (Game_over == true) {
			control.SetActive (false);pause_control.SetActive(false);
			}
			
		}
	}
	}
