/*
 * Runs one round of a tap-in-time rhythm game on touch input, then scores it, keeps local bests in
 * PlayerPrefs and submits the result to a score server. A metronome coroutine calls MetronominIsku
 * on absolute beat times: the first countIn beats are an audible count-in, and later beats are the
 * ones the player must match. Update passes each new touch to pelaaja. In mode 1 the player makes
 * 24 taps, which are compared with the recorded beat times and shown as bars. In mode 2 the taps
 * must keep pace with the beats, a miss ends the round after a grace delay, and the score is the
 * time survived. GameOver is the shared end point; OnGUI draws each screen from the state flags,
 * and the submission coroutines post the score, fetch the rank and list, then hand over to
 * naytaHighscore.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// Holds all round state in public fields. Try again and the end of a submission reload the scene
/// rather than reset these fields, so each round starts from a fresh component.
/// </summary>
[System.Serializable]
public class gameOS : MonoBehaviour {

	private string secretKey = "YOUR_SECRET_KEY"; // Must match the secret salt of the score server
	public string addScoreUrl = "http://scores.example/MOT/addscore.php?"; // Server-side PHP code to save placements
	/// <summary>
	/// The submission coroutines each declare a local with this name, so those requests do not go
	/// through this field.
	/// </summary>
	public WWW as_get;
	public int scoreTK;
	public int bpmTK;
	public int gameModeTK;
	public string highscoreUrl = "http://scores.example/MOT/display.php?"; // Server-side PHP code to display highscore list
	public string getpositionUrl = "http://scores.example/MOT/getposition.php?"; // Server-side PHP code to get the placement
	/// <summary>
	/// Rank from the position query, used by naytaHighscore to pick the row to highlight; 100
	/// stands for a rank outside the top ten or an unparsed reply.
	/// </summary>
	public int varitaSija;
	public WWW gp_get;
	public WWW hs_get;
	public string parasNimi;
	public string parasId;
	public Color pelaajaColor;
	public string kokoScoreLista;
	public bool GUInaytaHighscore = false;
	public string pelaajanNimi;
	public string sensei;
	public int pisteidenKerroin; // Seconds to milliseconds
	public int countIn; // How many taps the counting in is
	public int countFor; // How many taps must be done
	public float bpm = 100;
	/// <summary>
	/// Seconds per beat, set in Start as 60/bpm; for example, 100 bpm gives 0.6 s.
	/// </summary>
	public float bpmInSeconds;
	public int notesPerBeat = 4;
	public int tick;
	/// <summary>
	/// Time.time of the latest metronome beat.
	/// </summary>
	public float viimeisinMetronomi;

	//AUDIO.
	public AudioClip metronomiII;
	public AudioClip kongo;
	public AudioClip kongoII;

	//GUI.
	public GUISkin tempoSkin;
	public GUISkin bravaVanGUISkin;
	public GUISkin bravaVanGUISkinShadow;
	/// <summary>
	/// Number of metronome beats so far; the first tick makes it 1. Values 1..countIn are count-in
	/// beats, and from countIn+1 onward the beats are scored.
	/// </summary>
	public int iskunNumero = 0;
	/// <summary>
	/// In mode 1 this is the index of the next tap, from 0 to 24. In mode 2 it is the next slot in
	/// an eight-entry ring in pelaajanAjat.
	/// </summary>
	public int pelaajanIskunNumero = 0;

	//BACKGROUND COLORS.
	public Color color1;
	public Color color2;
	public Color color3;
	/// <summary>
	/// Time of the latest flash. Update fades the background from color2 back to color1 starting
	/// here.
	/// </summary>
	public float variAikaAlkoi;

	//BOOLEANS.
	public bool metronome = true;
	/// <summary>
	/// Starts true; taps and the count-in click only take effect once it is false.
	/// </summary>
	public bool gameOver = true;
	public bool getReady = false;
	public bool naytaTryAgain = false;
	public int forLoop;
	/// <summary>
	/// Bar scale in seconds: the largest deviation rounded up to a whole number of beats.
	/// </summary>
	public float suhde;
	public int metronimeLoop = 0;
	public int playerOK;
	public float levelEndTime;
	/// <summary>
	/// Time.time of the first scored beat (beat countIn+1); round durations are measured from here.
	/// </summary>
	public float scoreTimeBegins;
	/// <summary>
	/// In mode 2 this holds the seconds survived, where higher is better. In mode 1 it is reused
	/// for the summed tap deviation in seconds, where lower is better. This value is stored and
	/// posted as the score.
	/// </summary>
	public float scoreTime;

	//for loops...
	public float[] metroniminAjat;
	public float[] pelaajanAjat;

	//Bars - Start
	public float[] vasenPalkkiPros;
	public float[] oikeaPalkkiPros;

	/// <summary>
	/// Drawn bar lengths, which grow toward the targets above in steps of palkinSuhteellinen.
	/// </summary>
	public float[] vasenPalkkiProsA;
	public float[] oikeaPalkkiProsA;

	public float palkkienValiGrafiikassa;
	public float palkkienKorkeusGrafiikassa;

	// SCORE!
	public float scoreAccuracy;
	/// <summary>
	/// Sum of the absolute deviations of all 24 taps from their beats, in seconds.
	/// </summary>
	public float scoreAccuracyTrue;

	// SCORE DIFFERENCE
	public float scoreDifference;

	// NAME.
	public int showBars;
	public bool annaNimi = false;
	public string parasAika;
	/// <summary>
	/// Text in the name field. Start replaces this initial value with the stored "Player Name".
	/// </summary>
	public string stringToEdit = globalVariables.pelaajanNimi;
	/// <summary>
	/// Set when the score beats the stored best for this tempo and mode; it chooses the record
	/// wording and whether the best name and id are saved.
	/// </summary>
	public bool uusiEnnatys = false;
	/// <summary>
	/// Chooses between reloading the scene and showing the list once
	/// tallennaPelaajanNimiJaScore24TAPS finishes.
	/// </summary>
	public bool tryAgain = false;

	public float kerroin;
	/// <summary>
	/// Turns all OnGUI drawing on or off; the submission coroutines clear it while requests are
	/// pending.
	/// </summary>
	public bool naytaGUI;

	public float viimeisinMetronomiTemp;
	public bool tooSoon;

	public bool GUInaytaEndlessOhje = false;

	/// <summary>
	/// Total mode-2 taps, unlike pelaajanIskunNumero, which wraps at 8.
	/// </summary>
	public int pelaajanKaikkiNumero = 0;
	public Camera maincamera;
	public Texture2D palkkiYlos;
	public Texture2D palkkiAlas;
	/// <summary>
	/// Whether the mode-2 grace delay is running. latenssinTime is the moment Update ends the round
	/// if no tap arrives first.
	/// </summary>
	public bool latenssinVerran = false;
	public float latenssinTime;
	public float palkkienRako;
	/// <summary>
	/// Step added to a drawn bar on each animation step. A full bar of 1.0 takes 42 steps, since
	/// 1/0.024 rounds up to 42.
	/// </summary>
	public float palkinSuhteellinen;
	public string pelaajanAikaOn;
	public float nextTime;
	public GameObject Kamera;
	/// <summary>
	/// Pixel offset of the black shadow copy drawn under white text.
	/// </summary>
	public float varjoLeveys;
	public GameObject TFActivate;
	public GameObject EndlessActivate;

	//GUI custom graphics.
	public Texture2D kongiMuoto;
	public Texture2D gradiTausta;

	//GUI sizing.
	public float fonttikokoI;
	public float leveysAsiaIx;
	public float leveysAsiaIy;
	public float korkeusAsiaY;

	/// <summary>
	/// Sets up one round: sizes the GUI from the screen, shows the object for the current mode,
	/// advances the unlock state, loads the name and tempo, and starts the round for modes below 3.
	/// </summary>
	public void Start() {
		/* Size those variables */
		fonttikokoI = Screen.height / 3.8f;
		leveysAsiaIx = Screen.width / 60;
		leveysAsiaIy = Screen.height/ 1.21f + Screen.width / 60;
		korkeusAsiaY = Screen.height / 7;

		Debug.Log("globalVariables.gameMode on " + globalVariables.gameMode);

		if (globalVariables.gameMode == 1) {
			TFActivate.SetActive(true);
		}
		if (globalVariables.gameMode == 2) {
			EndlessActivate.SetActive(true);
		}

		varjoLeveys = Screen.width / 240;
		GUInaytaEndlessOhje = false;
		tryAgain = false;
		annaNimi = false;
		palkinSuhteellinen = 0.024f;

		// Opening this scene moves unlock state 1 to 2 and state 3 to 4, both in PlayerPrefs under
		// "Unlocked" and in globalVariables. Other states are left as they are.
		if (globalVariables.unlocked == 1) {
			PlayerPrefs.SetInt("Unlocked", 2);
			globalVariables.unlocked = 2;
		}

		if (globalVariables.unlocked == 3) {
			PlayerPrefs.SetInt("Unlocked", 4);
			globalVariables.unlocked = 4;
		}

		GUInaytaHighscore = false;
		// An empty stored name is shown as the placeholder "Name".
		stringToEdit = PlayerPrefs.GetString("Player Name");
		if (stringToEdit == "")
			stringToEdit = "Name";


		bpm = globalVariables.gameTempo;
		pisteidenKerroin = 1000;
		countIn = 8;
		countFor = 23;
		
		maincamera.GetComponent<Camera>().backgroundColor = color1;
		iskunNumero = 0;
		pelaajanIskunNumero = 0;
		// bpm is a float, so this division keeps fractions; for example, 120 bpm gives 0.5 s.
		bpmInSeconds = 60/bpm;
		if (globalVariables.gameMode<3) StartCoroutine(AloitaPeli());
	}

	/// <summary>
	/// Hides Kamera for 0.8 s, then shows it and the GUI. Setting nextTime to the current time
	/// makes the metronome's first beat fire at once.
	/// </summary>
	IEnumerator AloitaPeli() {
		Kamera.SetActive(false);
		yield return new WaitForSeconds (0.8f);
		Kamera.SetActive(true);
		naytaGUI=true;
		getReady = false;

		nextTime = Time.time; 
		StartCoroutine(StartMetronome());
	}

	/// <summary>
	/// Ticks one beat and then waits until the next absolute target. GameOver clears metronome, so
	/// the loop exits after its current wait and makes no further tick.
	/// </summary>
	IEnumerator StartMetronome() {
		while (metronome) {
			MetronominIsku();
			nextTime += bpmInSeconds;
			yield return new WaitForSeconds (nextTime - Time.time);
			//Waiting until an absolute target time keeps the beats from drifting.
		}
	}

	/// <summary>
	/// Runs each frame: checks the mode-2 grace deadline, forwards new touches and fades the beat
	/// flash.
	/// </summary>
	public void Update() {
		if(!gameOver && globalVariables.gameMode==2 && latenssinVerran && Time.time > latenssinTime) GameOver();

		// Every touch that begins in this frame counts as a separate tap, so two fingers landing
		// together make two taps.
		if (Input.touchCount > 0 && !gameOver) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) pelaaja ();
			}
		}

		// The fade lasts a quarter beat; for example, a 0.6 s beat fades within 0.15 s. Color.Lerp
		// clamps t at 1, so the colour stays color1 until the next valahdys.
		if (globalVariables.gameMode!=4 && !gameOver && !getReady) maincamera.GetComponent<Camera>().backgroundColor = Color.Lerp (color2, color1, (Time.time - variAikaAlkoi)/(bpmInSeconds/4));
	}

	/// <summary>
	/// Plays the count-in click; MetronominIsku calls it only for count-in beats.
	/// </summary>
	public void Aani() {
		if (!gameOver) GetComponent<AudioSource>().PlayOneShot(metronomiII, 1);
	}

	/// <summary>
	/// Restarts the background flash that Update fades out.
	/// </summary>
	public void valahdys() {
		variAikaAlkoi = Time.time;
	}

	/// <summary>
	/// Ends the round for either mode: it fixes scoreTime, stops the metronome, freezes the
	/// background and starts the scoring for the mode.
	/// </summary>
	public void GameOver() {
		Debug.Log ("Peli loppui");
		Debug.Log ("pelaajanKaikkiNumero = " + pelaajanKaikkiNumero);
		scoreTime = Time.time - scoreTimeBegins;
		// A round that ends before the first scored beat scores 0 s.
		if (iskunNumero < countIn+1) scoreTime = 0;
		Debug.Log ("scoreTimeBegins = " + scoreTimeBegins + " ja Time.time = " + Time.time + " ja scoreTime = Time.time - scoreTimeBegins on " + scoreTime);

		metronome = false;
		maincamera.GetComponent<Camera>().backgroundColor = color3;
		gameOver = true;
		naytaTryAgain = false;
		if (globalVariables.gameMode == 1) {
			GetComponent<AudioSource>().PlayOneShot(kongoII, 0.54f);
			StartCoroutine(laskeTarkkuusScoreNow());
		}

		if (globalVariables.gameMode == 2) {
			// With no taps at all, mode 2 skips the gong and scoring, and OnGUI shows the "Too
			// late!" screen instead.
			if (pelaajanKaikkiNumero == 0) {
				return;
			}
			GetComponent<AudioSource>().PlayOneShot(kongo, 0.24f);
			laskeTimeScoreNow();
		}

	}

	/// <summary>
	/// Saves the best mode-2 survival time under a key built from tempo and mode, then formats
	/// scoreTime for display.
	/// </summary>
	public void laskeTimeScoreNow() {
		Debug.Log ("TALLENNA ENDLESS LOKAALIT"); //Tallenna ennätys - Local highscore
		parasAika = "BestTimeLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode; //Endless BestTimeLevel100GAMEMODE2
		Debug.Log ("parasAika = " + parasAika);
		Debug.Log ("PlayerPrefs.GetFloat(parasAika) = " + PlayerPrefs.GetFloat(parasAika));
		// GetFloat returns 0 for a missing key, so a stored 0 counts as having no record yet.
		if (PlayerPrefs.GetFloat(parasAika) == 0 ) {
			PlayerPrefs.SetFloat(parasAika, scoreTime);
			uusiEnnatys = true;
			Debug.Log ("Ennätys ok! Eka aika.");
		}
		// In this mode a longer time is the better score.
		if (scoreTime > PlayerPrefs.GetFloat(parasAika) ) {
			Debug.Log ("Ennätys ok! Parempi kuin ennen.");
			uusiEnnatys = true;
			PlayerPrefs.SetFloat(parasAika, scoreTime);
		}
		// Hours are shown only from one hour up. For example, 3725 s becomes "01:02:05" and 125.4
		// s becomes "02:05".
		if (scoreTime >= 3600) pelaajanAikaOn = "Time: " + Mathf.Floor(scoreTime / 3600).ToString("00") + ":" + Mathf.Floor(scoreTime % 3600 / 60).ToString("00") + ":" + Mathf.Floor(scoreTime % 3600 % 60).ToString("00");
		if (scoreTime < 3600) pelaajanAikaOn = "Time: " + Mathf.Floor(scoreTime % 3600 / 60).ToString("00") + ":" + Mathf.Floor(scoreTime % 3600 % 60).ToString("00");
		naytaTryAgain = true;
	}

	/// <summary>
	/// Scores the 24 mode-1 taps against the beat times shifted by globalVariables.viive. It then
	/// animates the bars one frame step at a time, stores the best and shows the name entry.
	/// </summary>
	public IEnumerator laskeTarkkuusScoreNow() {
		scoreAccuracyTrue = 0;
		scoreDifference = 0;
		forLoop = 0;
		// For each tap, this adds the absolute deviation to scoreAccuracyTrue and keeps the
		// largest one in scoreDifference.
		while (forLoop < 24) {
			if (pelaajanAjat[forLoop] < metroniminAjat[forLoop] + globalVariables.viive) {
				scoreAccuracyTrue = scoreAccuracyTrue + (metroniminAjat[forLoop] + globalVariables.viive - pelaajanAjat[forLoop]);
				if (metroniminAjat[forLoop] + globalVariables.viive - pelaajanAjat[forLoop] > scoreDifference) scoreDifference = metroniminAjat[forLoop] + globalVariables.viive - pelaajanAjat[forLoop];
			}
			if (pelaajanAjat[forLoop] > metroniminAjat[forLoop] + globalVariables.viive) {
				scoreAccuracyTrue = scoreAccuracyTrue + (pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive));
				if (pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive)> scoreDifference) scoreDifference = pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive);
			}
			// A tap exactly on its shifted beat adds nothing.
			if (pelaajanAjat[forLoop] == metroniminAjat[forLoop] + globalVariables.viive) scoreAccuracyTrue = scoreAccuracyTrue + 0;
			forLoop = forLoop + 1;
		}
		// BAAARIT, scoreDifference

		suhde = Mathf.Ceil (scoreDifference / bpmInSeconds) * bpmInSeconds;
		forLoop = 0;

		// This loop divides by the suhde computed just above. For example, with a 0.6 s beat and a
		// largest deviation of 0.25 s, ceil(0.4167) is 1, so suhde is 0.6. A tap 0.15 s early then
		// gets a left bar of 0.25. If every deviation is 0, neither branch runs, so there is no
		// division by zero.
		while (forLoop < 24) {
			if (pelaajanAjat[forLoop] < metroniminAjat[forLoop] + globalVariables.viive) {
				vasenPalkkiPros[forLoop] = (metroniminAjat[forLoop] + globalVariables.viive - pelaajanAjat[forLoop]) / suhde;
				oikeaPalkkiPros[forLoop] = 0;
			}
			if (pelaajanAjat[forLoop] > metroniminAjat[forLoop] + globalVariables.viive) {
				oikeaPalkkiPros[forLoop] = (pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive)) / suhde;
				vasenPalkkiPros[forLoop] = 0;
			}
			forLoop = forLoop + 1;
		} 
		forLoop=0;

		// Grows each drawn bar in turn. Each step yields, so the bars fill one after another while
		// sensei shows "Too fast!" or "Too slow!".
		while (forLoop < oikeaPalkkiPros.Length) {
			while (vasenPalkkiPros[forLoop] > vasenPalkkiProsA[forLoop]) {
				vasenPalkkiProsA[forLoop] = vasenPalkkiProsA[forLoop] + palkinSuhteellinen;
				sensei = "Too fast!";
				yield return new WaitForSeconds(.0004f);
			}
			while (oikeaPalkkiPros[forLoop] > oikeaPalkkiProsA[forLoop]) {
				oikeaPalkkiProsA[forLoop] = oikeaPalkkiProsA[forLoop] + palkinSuhteellinen;
				sensei = "Too slow!";
				yield return new WaitForSeconds(.0004f);
			}		
			// Adds the tap's deviation in milliseconds so a running figure shows while the bars
			// grow; the final value is set after the loop.
			if (pelaajanAjat[forLoop] < metroniminAjat[forLoop] + globalVariables.viive) scoreAccuracy = scoreAccuracy + (metroniminAjat[forLoop] + globalVariables.viive - pelaajanAjat[forLoop]) * pisteidenKerroin;
			if (pelaajanAjat[forLoop] > metroniminAjat[forLoop] + globalVariables.viive) scoreAccuracy = scoreAccuracy + (pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive)) * pisteidenKerroin;
			// The last step can overshoot by up to one palkinSuhteellinen, so the drawn length is
			// clamped to its target.
			if (vasenPalkkiProsA[forLoop] > vasenPalkkiPros[forLoop]) vasenPalkkiProsA[forLoop] = vasenPalkkiPros[forLoop];
			if(oikeaPalkkiProsA[forLoop] > oikeaPalkkiPros[forLoop]) oikeaPalkkiProsA[forLoop] = oikeaPalkkiPros[forLoop];
			forLoop = forLoop + 1;
		}		

		// Final display score in milliseconds. For example, a total deviation of 0.4321 s shows as
		// 432.1.
		scoreAccuracy = scoreAccuracyTrue * pisteidenKerroin;
		// The stored and posted score is the total deviation in seconds.
		scoreTime = scoreAccuracyTrue;
		sensei = "";

		Debug.Log ("TALLENNA 24 LOKAALIT");
		parasAika = "BestTimeLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode; //TFIRA BestTimeLevel100GAMEMODE1
		// In this mode a smaller total deviation is better.
		if (PlayerPrefs.GetFloat(parasAika) == 0 ) {
			PlayerPrefs.SetFloat(parasAika, scoreTime);
			uusiEnnatys = true;
		}
		if (scoreTime < PlayerPrefs.GetFloat(parasAika) ) {
			uusiEnnatys = true;
			PlayerPrefs.SetFloat(parasAika, scoreTime);
		}
		naytaTryAgain = true;
		annaNimi = true;
	}

	/// <summary>
	/// Draws the screen for the current state. It checks the count-in, tap phase, mode-1 results,
	/// mode-2 results and the high-score list, and each check is made separately on every GUI pass.
	/// </summary>
	public void OnGUI() {
		if (gameOver == true) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gradiTausta, ScaleMode.StretchToFill, true, 0);

		if(naytaGUI) {
			/* Game screen */ 
			if (globalVariables.gameMode<3) {
				GUI.skin = bravaVanGUISkin;
				// The tap prompt appears from the first scored beat until the round ends.
				if(!gameOver && !getReady && iskunNumero > countIn) { 
					bravaVanGUISkin.box.fontSize = (int)fonttikokoI;
					bravaVanGUISkin.box.normal.textColor = Color.black;
					// The text is drawn twice: a black copy offset by varjoLeveys, then a white
					// copy on top, which gives a drop shadow.
					GUI.Box(new Rect(varjoLeveys,varjoLeveys,Screen.width,Screen.height), "Tap\nin\ntime!");
					bravaVanGUISkin.box.normal.textColor = Color.white;
					GUI.Box(new Rect(0,0,Screen.width,Screen.height), "Tap\nin\ntime!");
					if (globalVariables.gameMode==1) {
						bravaVanGUISkin.box.fontSize = Screen.height/20;	
						// Shows how many of the 24 taps remain; for example, 5 taps made shows 19.
						GUI.Box(new Rect(leveysAsiaIx,leveysAsiaIy,Screen.width, korkeusAsiaY), "(" + (countFor + 1 - pelaajanIskunNumero) + " taps left)");
					}
				}

				// During the count-in, this shows countIn+1 minus the beats so far: 9 before the
				// first beat, falling to 1 after the eighth.
				if(!gameOver && !getReady && iskunNumero < countIn+1) {
					GUI.skin = tempoSkin;
					kerroin = 1-(viimeisinMetronomi - Time.time) / bpmInSeconds *-1;
					if (kerroin < 0) kerroin = 0;
					tempoSkin.label.fontSize = Screen.height/2;
					tempoSkin.label.normal.textColor = Color.black;
					GUI.Label(new Rect(varjoLeveys,varjoLeveys,Screen.width,Screen.height), (countIn + 1 - iskunNumero).ToString("#"));
					tempoSkin.label.normal.textColor = Color.white;
					GUI.Label(new Rect(0,0,Screen.width,Screen.height), (countIn + 1 - iskunNumero).ToString("#"));

					GUI.skin = bravaVanGUISkin;
					bravaVanGUISkin.button.fontSize = Screen.width/17;
					bravaVanGUISkin.button.normal.textColor = Color.white;
					// Back is offered only during the count-in and returns to the "mode" scene.
					if (GUI.Button (new Rect(Screen.width-Screen.width/2.8f, Screen.height/ 1.2f, Screen.width/2.8f, Screen.height/7.1f), "Back")) {
						Application.LoadLevel ("mode");
					}
				}
			}
			/* Game screen end */

			if (gameOver == true) {
				/* Publish screen begins */
				if (globalVariables.gameMode == 1 && GUInaytaHighscore == true) naytaHighscore ();
				// Mode-1 results: 24 bars centred at mid-screen, then the score, the name field
				// and the buttons.
				if (globalVariables.gameMode == 1 && GUInaytaHighscore != true) {

					// The spacing is an integer division. For example, at a width of 960 the gap
					// is 30, each bar is 80 − 60 = 20 px wide, and bar i starts at 960/25·i + 30 =
					// 38.4·i + 30.
					palkkienValiGrafiikassa = Screen.width / 64 * 2; // PALKKIEN VALIN LEVEYS PIKSELIKUVAGRAFIIKASSA
					palkkienKorkeusGrafiikassa = Screen.height * 0.34f; //PALKKIEN KORKEUSGRAFIIKASSA PIKSELIKUVAGRAFIIKASSA
					palkkienRako = 25;
					// The early bar is drawn with a negative height, so it extends upward from
					// mid-screen. The late bar below it extends downward.
					GUI.DrawTexture(new Rect(0 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[0] * -1), palkkiYlos); 
					GUI.DrawTexture(new Rect(0 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[0]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 1 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [1] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 1 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [1]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 2 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [2] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 2 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [2]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 3 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [3] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 3 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [3]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 4 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [4] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 4 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [4]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 5 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [5] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 5 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [5]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 6 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [6] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 6 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [6]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 7 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [7] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 7 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [7]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 8 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [8] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 8 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [8]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 9 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [9] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 9 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [9]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 10 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [10] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 10 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [10]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 11 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [11] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 11 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [11]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 12 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [12] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 12 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [12]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 13 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [13] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 13 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [13]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 14 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [14] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 14 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [14]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 15 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [15] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 15 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [15]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 16 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [16] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 16 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [16]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 17 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [17] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 17 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [17]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 18 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [18] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 18 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [18]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 19 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [19] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 19 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [19]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 20 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [20] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 20 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [20]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 21 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [21] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 21 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [21]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 22 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [22] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 22 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [22]), palkkiAlas);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 23 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA [23] * -1), palkkiYlos);
					GUI.DrawTexture (new Rect (Screen.width / palkkienRako * 23 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA [23]), palkkiAlas);

					GUI.skin = bravaVanGUISkin;
					bravaVanGUISkin.box.fontSize = (int)(Screen.height/8.4f);
					if (uusiEnnatys != true) {
						bravaVanGUISkin.box.normal.textColor = Color.black;
						// With the "#" format, a score of exactly 0 prints no digits.
						GUI.Box(new Rect(varjoLeveys,varjoLeveys + Screen.height/92,Screen.width,Screen.height/2), "Your Score\n" + scoreAccuracy.ToString("#") + " ms");
						bravaVanGUISkin.box.normal.textColor = Color.white;
						GUI.Box(new Rect(0,Screen.height/92,Screen.width,Screen.height/2), "Your Score\n" + scoreAccuracy.ToString("#") + " ms");
					}
					if (uusiEnnatys == true) {
						bravaVanGUISkin.box.normal.textColor = Color.black;
						GUI.Box(new Rect(varjoLeveys,varjoLeveys + Screen.height/92,Screen.width,Screen.height/2), "Your new record!\n" + scoreAccuracy.ToString("#") + " ms");
						bravaVanGUISkin.box.normal.textColor = Color.white;
						GUI.Box(new Rect(0,Screen.height/92,Screen.width,Screen.height/2), "Your new record!\n" + scoreAccuracy.ToString("#") + " ms");
					}
					GUI.skin = bravaVanGUISkin;
					bravaVanGUISkin.box.fontSize = Screen.height/6;
					GUI.Box(new Rect(0,Screen.height/1.81f,Screen.width, Screen.height/5), sensei);
					// The name field covers the sensei box in the same rectangle, and input is
					// limited to 14 characters.
					if (annaNimi == true) {
						GUI.skin = bravaVanGUISkin;
						bravaVanGUISkin.textField.fontSize = Screen.height/7;
						stringToEdit = GUI.TextField(new Rect(0,Screen.height/1.81f,Screen.width,Screen.height/5), stringToEdit, 14);
					}

					if (naytaTryAgain == true) {
						bravaVanGUISkin.button.normal.textColor = Color.white;
						bravaVanGUISkin.button.fontSize = Screen.width/17;

						// Try again still submits the score, but reloads the scene afterwards
						// instead of showing the list.
						if (GUI.Button (new Rect(0, Screen.height/ 1.2f, Screen.width/2.54f, Screen.height/7.1f), "Try again")) {
							tryAgain = true;
							StartCoroutine(ONLYtallennaPelaajanNimiJaScore24TAPS());
						}
						// Continue submits the score and then shows the high-score list.
						if (GUI.Button (new Rect(Screen.width-Screen.width/2.54f, Screen.height/ 1.2f, Screen.width/2.54f, Screen.height/7.1f), "Continue")) {
							tryAgain = false;
							StartCoroutine(tallennaPelaajanNimiJaScore24TAPS());
						}
					}

				}

				// ENDLESSIIN TÄHÄN TÄNÄ ALAS
				if (globalVariables.gameMode == 2 && GUInaytaHighscore == true) naytaHighscore ();
				// Mode 2 ended with no taps; there is nothing to save, so both buttons only change
				// scene.
				if (globalVariables.gameMode == 2 && GUInaytaHighscore != true && pelaajanKaikkiNumero == 0) {								
					bravaVanGUISkin.box.fontSize = (int)(Screen.height/7.8f);
					bravaVanGUISkin.box.normal.textColor = Color.black;
					GUI.Box(new Rect(varjoLeveys,varjoLeveys,Screen.width,Screen.height), "Too late!\n\nAfter the count in\ntap in time\nas long as you can.");
					bravaVanGUISkin.box.normal.textColor = Color.white;
					GUI.Box(new Rect(0,0,Screen.width,Screen.height), "Too late!\n\nAfter the count in\ntap in time\nas long as you can.");

					bravaVanGUISkin.button.fontSize = Screen.width/17;
					bravaVanGUISkin.button.normal.textColor = Color.white;
					if (GUI.Button (new Rect(0, Screen.height/ 1.2f, Screen.width/2.54f, Screen.height/7.1f), "Try again")) {
						Application.LoadLevel (Application.loadedLevel);
					}
					if (GUI.Button (new Rect(Screen.width-Screen.width/2.54f, Screen.height/ 1.2f, Screen.width/2.54f, Screen.height/7.1f), "Continue")) {
						Application.LoadLevel ("mode");
					}
				}


				// Mode-2 results for a round with at least one tap. A round that ended before the
				// scored beats has scoreTime 0: it gets no name field, and Continue leaves without
				// submitting.
				if (globalVariables.gameMode == 2 && GUInaytaHighscore != true && pelaajanKaikkiNumero>0) {
					GUI.skin = bravaVanGUISkin;
					bravaVanGUISkin.textField.fontSize = Screen.height/7;
					if (scoreTime!=0) stringToEdit = GUI.TextField(new Rect(0,Screen.height/1.81f,Screen.width,Screen.height/5), stringToEdit, 14);

					if (uusiEnnatys == true) {
						GUI.skin = bravaVanGUISkinShadow;
						bravaVanGUISkinShadow.box.fontSize =(int)(Screen.height/7.4f);
						GUI.Box(new Rect(varjoLeveys,varjoLeveys + Screen.height/3,Screen.width,Screen.height/2), "Your new record!");
						GUI.skin = bravaVanGUISkin;
						bravaVanGUISkin.box.fontSize =(int)(Screen.height/7.4f);
						GUI.Box(new Rect(0,Screen.height/3,Screen.width,Screen.height/2), "Your new record!");
					}

					GUI.skin = bravaVanGUISkinShadow;
					bravaVanGUISkinShadow.box.fontSize =(int)(Screen.height/7.4f);
					GUI.Box(new Rect(varjoLeveys,varjoLeveys + Screen.height/6.29f,Screen.width,Screen.height/2), pelaajanAikaOn);

					GUI.skin = bravaVanGUISkin;
					bravaVanGUISkin.box.fontSize =(int)(Screen.height/7.4f);
					GUI.Box(new Rect(0,Screen.height/6.29f,Screen.width,Screen.height/2), pelaajanAikaOn);

					GUI.skin = bravaVanGUISkin;
					bravaVanGUISkin.box.fontSize = Screen.height/6;
					if (naytaTryAgain == true) {
						bravaVanGUISkin.button.fontSize = Screen.width/17;
						bravaVanGUISkin.button.normal.textColor = Color.white;
						if (scoreTime!=0 && GUI.Button (new Rect(Screen.width-Screen.width/2.8f, Screen.height/ 1.2f, Screen.width/2.8f, Screen.height/7.1f), "Continue")) {
							StartCoroutine(tallennaPelaajanNimiJaScore());
						}
						if (scoreTime==0 && GUI.Button (new Rect(Screen.width-Screen.width/2.8f, Screen.height/ 1.2f, Screen.width/2.8f, Screen.height/7.1f), "Continue")) {
							Application.LoadLevel ("mode");
						}
					}
				}
			}
			/* Publish screen end */
		}
	}

	/// <summary>
	/// Used by mode-1 Try again. It rechecks the local best, saves the name, posts the score and
	/// then reloads the scene without fetching a rank or list.
	/// </summary>
	public IEnumerator ONLYtallennaPelaajanNimiJaScore24TAPS() {
		naytaGUI = false;

		parasAika = "BestTimeLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode; //TFIRA BestTimeLevel100GAMEMODE1
		if (PlayerPrefs.GetFloat(parasAika) == 0 ) {
			PlayerPrefs.SetFloat(parasAika, scoreTime);
			uusiEnnatys = true;
		}
		if (scoreTime < PlayerPrefs.GetFloat(parasAika) ) {
			uusiEnnatys = true;
			PlayerPrefs.SetFloat(parasAika, scoreTime);
		}

		// The best name and id are stored only for a new record. parasId is set here and used
		// later only under the same condition.
		if (uusiEnnatys == true) {
			parasNimi = "BestNameLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
			parasId = "BestIdLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
			PlayerPrefs.SetString(parasNimi, stringToEdit);
		}

		PlayerPrefs.SetString("Player Name", stringToEdit);
		pelaajanNimi = stringToEdit;

		// The hash covers the name, score, tempo, mode and secretKey in that order. The request
		// sends the same values in its query string alongside the hash, for comparison on the
		// server side.
		string hash = md5functions.Md5Sum(pelaajanNimi + scoreTime + globalVariables.gameTempo + globalVariables.gameMode + secretKey);	// Create Hash
		string addscore_url = addScoreUrl + "name="+WWW.EscapeURL(pelaajanNimi)+"&score="+scoreTime+"&bpm="+globalVariables.gameTempo+"&game_mode="+globalVariables.gameMode+"&hash="+hash;

		WWW as_get = new WWW(addscore_url);											// Post the URL to the site and create a download object to get the result.
		// Yielding the WWW object resumes this coroutine once the request has finished or failed.
		yield return as_get;
		
		if (!string.IsNullOrEmpty(as_get.error)) {
			print("There was an error posting the high score: " + as_get.error);
		}
		else {
			if(uusiEnnatys == true) {
				int id = 0;
				// The server reply is stored as the record id only if it parses as an integer.
				if (int.TryParse(as_get.text, out id)) {
					PlayerPrefs.SetInt(parasId, id);
				}
			}
		}
		// The scene reloads whether or not the post succeeded.
		Application.LoadLevel (Application.loadedLevel);
	}

	//PELAAJA OSUU NAPPIIN.
	public void pelaaja() {
		// Mode-1 taps are accepted from the last count-in beat onward, so the first tap may come
		// slightly early, and up to countFor+1 = 24 taps are counted.
		if (globalVariables.gameMode == 1 && iskunNumero >= countIn && pelaajanIskunNumero < countFor + 1) {
			pelaajanAjat[pelaajanIskunNumero] = Time.time;
			pelaajanIskunNumero++;
			valahdys();
			if (pelaajanIskunNumero == countFor + 1) {
				// Beats that have not happened yet are extrapolated from the last recorded one.
				// For example, if the 24th tap comes at beat 31, indices 0..22 are recorded and
				// index 23 becomes metroniminAjat[22] plus one beat. At beat 32 the loop starts at
				// 24 and adds nothing.
				for (forLoop = (iskunNumero - countIn); forLoop < 24; forLoop = forLoop + 1) metroniminAjat[forLoop] = metroniminAjat[iskunNumero-countIn-1] + (forLoop-(iskunNumero-countIn-1)) * bpmInSeconds;
				GameOver();
			}
		}
		// In mode 2, any tap cancels a running grace delay.
		if (globalVariables.gameMode == 2 && iskunNumero >= countIn) {
			latenssinVerran = false;
			pelaajanAjat[pelaajanIskunNumero] = Time.time;
			// The ring keeps only the last eight tap times, so indices 0..7 are written.
			pelaajanIskunNumero = (pelaajanIskunNumero + 1) % 8;
			pelaajanKaikkiNumero++;
			// This ends the round when taps get ahead of the scored beats. At the first scored
			// beat, 0 < 0 does not end it, but a second tap before the next beat gives 0 < 1 and
			// does. A tap during the last count-in beat gives −1 < 0.
			if(iskunNumero-(countIn+1) < pelaajanKaikkiNumero-1) GameOver();
			valahdys();
		}
	}

	/// <summary>
	/// Handles one beat. Count-in beats click and flash. In mode 1, scored beats countIn+1 through
	/// 32 are stored at indices 0..23. In mode 2 the grace check runs.
	/// </summary>
	public void MetronominIsku() {
		viimeisinMetronomi = Time.time;
		iskunNumero++;
		// The survival clock starts at the first scored beat.
		if (iskunNumero == countIn+1) scoreTimeBegins = Time.time;
		if (iskunNumero < countIn+1) {
			Aani ();
			valahdys ();
		}
		else if(globalVariables.gameMode == 1 && countFor+1+countIn+1 > iskunNumero) metroniminAjat[iskunNumero-(countIn+1)] = Time.time;
		// A beat without its tap starts the grace delay that Update ends the endless round with.
		if (globalVariables.gameMode == 2 && iskunNumero-(countIn+1) > pelaajanKaikkiNumero && !latenssinVerran) {
			latenssinVerran = true;
			// The grace check first fires at a beat where the player is one tap behind. For
			// example, with no taps the round can end at the second scored beat plus viive.
			latenssinTime = Time.time + globalVariables.viive;
		}

	} 

	// Tallennapa
	public IEnumerator tallennaPelaajanNimiJaScore() {
		// Used by mode-2 Continue. It posts the survival time, reads back an id, looks up the rank
		// with descending order, saves a new local best, then loads and shows the list.
		int id = 0;
		Debug.Log("function tallennaPelaajanNimiJaScore()");
		naytaGUI = false;

		PlayerPrefs.SetString("Player Name", stringToEdit);
		pelaajanNimi = stringToEdit;

		string hash = md5functions.Md5Sum(pelaajanNimi + scoreTime + globalVariables.gameTempo + globalVariables.gameMode + secretKey);	// Create Hash
		string addscore_url = addScoreUrl + "name="+WWW.EscapeURL(pelaajanNimi)+"&score="+scoreTime+"&bpm="+globalVariables.gameTempo+"&game_mode="+globalVariables.gameMode+"&hash="+hash;
		
		WWW as_get = new WWW(addscore_url);											// Post the URL to the site and create a download object to get the result.
		yield return as_get;
		
		// On a failed post, id stays 0 and globalVariables.highscore_url keeps whatever value it
		// held before.
		if (!string.IsNullOrEmpty(as_get.error)) {
			print("There was an error posting the high score: " + as_get.error);
		}
		else {
			string highscore_url2 = highscoreUrl;
			// A numeric reply becomes the id in the list address; any other reply uses the plain
			// list address.
			if (int.TryParse(as_get.text, out id)) highscore_url2 = highscoreUrl + "id=" + id;
			else highscore_url2 = highscoreUrl;
			globalVariables.highscore_url = highscore_url2;
		}

		// Both flags are cleared before the rank lookup, so a failed lookup leaves them false.
		globalVariables.madeToTop10 = false;
		globalVariables.worldRecord = false;
		
		getpositionUrl = getpositionUrl  + "id="+id + "&order=desc";
		
		gp_get = new WWW(getpositionUrl);									//Lataa sijoituksen.
		yield return gp_get;
		
		if (!string.IsNullOrEmpty(gp_get.error)) {
			print("There was an error getting the high score: " + gp_get.error);
		}
		else {
			// An unparsable reply gives 0, which falls outside both ranges below, so varitaSija
			// stays 100.
			int.TryParse(gp_get.text, out var theInt);
			varitaSija = 100;
			// Ranks 2 to 10 mark top ten; rank 1 marks both top ten and world record.
			if (theInt < 11 && theInt > 1) {
				globalVariables.madeToTop10 = true;
				varitaSija = theInt;
			}

			if (theInt == 1) {
				globalVariables.madeToTop10 = true;
				globalVariables.worldRecord = true;
				varitaSija = theInt;
			}
		}

		if (uusiEnnatys == true) {
			parasNimi = "BestNameLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
			parasId = "BestIdLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
			PlayerPrefs.SetString(parasNimi, pelaajanNimi);
			PlayerPrefs.SetInt(parasId, id);
		}


		// Outside the top ten, the list comes from the id-based address; inside it, the list comes
		// from the tempo and mode list.
		if (globalVariables.madeToTop10 == false) highscoreUrl = globalVariables.highscore_url + "&order=desc";
		if (globalVariables.madeToTop10 == true) highscoreUrl = highscoreUrl + "bpm="+globalVariables.gameTempo+"&game_mode="+globalVariables.gameMode+"&order=desc";

		kokoScoreLista = "Loading scores\n(Internet access required)";
		hs_get = new WWW(highscoreUrl);
		// If fetching the list fails, the loading text stays on screen.
		yield return hs_get;
		
		if (!string.IsNullOrEmpty(hs_get.error)) {
			print("There was an error getting the high score: " + hs_get.error);
		}
		else {
			kokoScoreLista = hs_get.text;
		}

		// Switching these flags on makes OnGUI draw naytaHighscore instead of the results screen.
		GUInaytaHighscore=true;
		naytaGUI=true;
	}

	/// <summary>
	/// Mode-1 counterpart of the mode-2 submission. The rank and list use ascending order, since
	/// lower totals are better, and the rank is also copied to globalVariables.SijoitusListalla.
	/// </summary>
	public IEnumerator tallennaPelaajanNimiJaScore24TAPS() {
		int id = 0;
		naytaGUI = false;

		PlayerPrefs.SetString("Player Name", stringToEdit);
		pelaajanNimi = stringToEdit;

		string hash = md5functions.Md5Sum(pelaajanNimi + scoreTime + globalVariables.gameTempo + globalVariables.gameMode + secretKey);	// Create Hash
		string addscore_url = addScoreUrl + "name="+WWW.EscapeURL(pelaajanNimi)+"&score="+scoreTime+"&bpm="+globalVariables.gameTempo+"&game_mode="+globalVariables.gameMode+"&hash="+hash;
		
		WWW as_get = new WWW(addscore_url);											// Post the URL to the site and create a download object to get the result.
		yield return as_get;
		
		if (!string.IsNullOrEmpty(as_get.error)) {
			print("There was an error posting the high score: " + as_get.error);
		}
		else {
			string highscore_url2 = highscoreUrl;
			if (int.TryParse(as_get.text, out id)) highscore_url2 = highscoreUrl + "id=" + id;
			else highscore_url2 = highscoreUrl;
			globalVariables.highscore_url = highscore_url2;
		}

		globalVariables.madeToTop10 = false;
		globalVariables.worldRecord = false;
		
		// The local string shadows the field, so the field's base address is left unchanged.
		string getpositionUrl = this.getpositionUrl + "id="+id+ "&order=asc";
		
		gp_get = new WWW(getpositionUrl);									//Lataa sijoituksen.
		yield return gp_get;
		
		if (!string.IsNullOrEmpty(gp_get.error)) {
			print("There was an error getting the high score: " + gp_get.error);
		}
		else {
			int.TryParse(gp_get.text, out var theInt);
			varitaSija = 100;
			if (theInt < 11 && theInt > 1) {
				globalVariables.madeToTop10 = true;
				globalVariables.SijoitusListalla = theInt;
				varitaSija = theInt;
			}
			if (theInt == 1) {
				globalVariables.madeToTop10 = true;
				globalVariables.worldRecord = true;
				globalVariables.SijoitusListalla = theInt;
				varitaSija = theInt;
			}
		}


		if (uusiEnnatys == true) {
			parasNimi = "BestNameLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
			parasId = "BestIdLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
			PlayerPrefs.SetString(parasNimi, pelaajanNimi);
			PlayerPrefs.SetInt(parasId, id);
		}
		kokoScoreLista = "Loading scores\n(Internet access required)";

		// The non-top-ten address adds game_mode here, which the mode-2 version does not.
		if (globalVariables.madeToTop10 == false) highscoreUrl = globalVariables.highscore_url + "&game_mode="+globalVariables.gameMode+ "&order=asc";
		if (globalVariables.madeToTop10 == true) highscoreUrl = highscoreUrl + "bpm="+globalVariables.gameTempo+"&game_mode="+globalVariables.gameMode+"&order=asc";
		hs_get = new WWW(highscoreUrl);
		yield return hs_get;
		
		if (!string.IsNullOrEmpty(hs_get.error)) {
			print("There was an error getting the high score: " + hs_get.error);
		}
		else {
			kokoScoreLista = hs_get.text;
		}

		// With tryAgain set, the scene reloads once the requests finish instead of showing the
		// list.
		if (tryAgain == false) {
			GUInaytaHighscore=true;
			naytaGUI=true;
		}
		if (tryAgain == true) Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Draws the fetched list one line per box: first a black shadow column offset by
	/// Screen.width/340, then the white column on top. It also draws Try again and Continue
	/// buttons, which reload this scene or go to "mode".
	/// </summary>
	public void naytaHighscore() {
		// "\n"[0] is the newline character, so each line of the reply becomes one row.
		string[] aosat = kokoScoreLista.Split("\n"[0]);
		GUILayout.BeginArea(new Rect(Screen.width/340, Screen.width/340+Screen.height/7, Screen.width, Screen.height/1.169f));
		GUI.skin = bravaVanGUISkinShadow;
		bravaVanGUISkinShadow.box.fontSize = Screen.height/19;
		for (forLoop = 0; forLoop < aosat.Length;) {
			bravaVanGUISkinShadow.box.normal.textColor = Color.black;
			GUILayout.Box (aosat[forLoop], GUILayout.Height(Screen.height/16));
			forLoop = forLoop + 1;
		}
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(0, Screen.height/7, Screen.width, Screen.height/1.169f));
		GUI.skin = bravaVanGUISkin;
		bravaVanGUISkin.box.fontSize = Screen.height/19;
		for (forLoop = 0; forLoop < aosat.Length;) {
			bravaVanGUISkin.box.normal.textColor = Color.white;
			// In the top ten, row varitaSija−1 is yellow, so rank 1 highlights the first row.
			if (globalVariables.madeToTop10 == true && forLoop == varitaSija - 1) bravaVanGUISkin.box.normal.textColor = Color.yellow;
			// Outside the top ten, with a rank of 100, the fourth row (index 3) is yellow.
			if (!globalVariables.madeToTop10 && !globalVariables.worldRecord && forLoop == 3 && varitaSija == 100) bravaVanGUISkin.box.normal.textColor = Color.yellow;

			GUILayout.Box (aosat[forLoop], GUILayout.Height(Screen.height/16));
			forLoop = forLoop + 1;
		}
		GUILayout.EndArea();

		bravaVanGUISkin.button.fontSize = Screen.width/17;
		bravaVanGUISkin.button.normal.textColor = Color.white;
		if (GUI.Button (new Rect(0, Screen.height/ 1.2f, Screen.width/2.54f, Screen.height/7.1f), "Try again")) {
			Application.LoadLevel (Application.loadedLevel);
		}
		if (GUI.Button (new Rect(Screen.width-Screen.width/2.54f, Screen.height/ 1.2f, Screen.width/2.54f, Screen.height/7.1f), "Continue")) {
			Application.LoadLevel ("mode");
		}

	}
}
