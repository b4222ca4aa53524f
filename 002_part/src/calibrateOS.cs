/*
 * Runs a tap-latency calibration with three states held in globalVariables.gameMode: 4 shows
 * instructions, 3 plays a metronome and records taps, and 5 shows the result. Start reads the
 * tempo, forced to 24 bpm in mode 4, and works out the seconds per beat. In mode 3 it also starts
 * StartMetronome, which calls MetronominIsku on every beat to stamp viimeisinMetronomi. Update
 * turns that stamp into the beat phase for the radial slider and tap canvas, and sends each new
 * touch to pelaaja. pelaaja stores the delay of one tap per beat, and after eight taps it averages
 * them into globalVariables.viive and switches to mode 5. Begin reloads the scene in mode 3, and
 * Continue saves viive to PlayerPrefs under "Viive" before loading another scene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class calibrateOS : MonoBehaviour
{
	public bool metronome = true;
	public float bpm = 100;
	public GameObject metronomiCanvas;
	public GameObject RadialSliderValue;
	public GameObject pelaajanIskunNumeroTxt;
	public GameObject tapCanvas;

	public bool gameOver = true;

	/// <summary>
	/// Length of the sound cycle in Aani: tick runs 0..3 and only tick 0 plays metronomi.
	/// </summary>
	public int notesPerBeat = 4;

	public bool tapBoolean;

	public bool getReady;

	public float perusXarvo;

	public Animator animaatio2;

	public Camera kameraKaytossa;

	/// <summary>
	/// Beat time of the last accepted tap, which lets only one tap count per beat.
	/// </summary>
	public float viimeisinMetronomiTemp;

	public float ennakoiTap;

	public float bpmInSeconds;
	/// <summary>
	/// Time.time of the latest beat, set in MetronominIsku; it is 0 before the first beat.
	/// </summary>
	public float viimeisinMetronomi;


	public AudioClip metronomi;
	public AudioClip metronomiII;
	public AudioClip kongo;
	public int tick;

	public GUISkin tempoSkin;

	public Texture2D mustaNelio;

	public float kerroin;
	public bool calibrointiSuunta;
	public int calibrointiLeveys;

	public int pelaajanIskunNumero;
	public Texture2D purpleBox;
	public Texture2D whiteBox;

	public int piirakkaArvo;

	public bool tooSoon;

	public Color color1;
	public Color color2;
	public Color color3;
	public Color color4;

	public GUISkin bravaVanGUISkin;


	public float palkkienKorkeusGrafiikassa;

	public float variAikaAlkoi;
	public bool naytaGUI;

	/// <summary>
	/// pelaaja writes indices 0 to 7, so this array needs at least eight elements.
	/// </summary>
	public float[] pelaajanAjat;



	public int iskunNumero;
	public int countIn;
	public float scoreTimeBegins;

	public bool naytaLoadingGUI;

	public float kokoArvo;

	void Start () {
	kokoArvo = Screen.height/1.4f;

	// Integer division, about 2 px at 1080 width; used as the shadow offset for the black copies
	// of labels.
	perusXarvo = Screen.width/440;

	GetComponent<Renderer>().enabled = false;

	ennakoiTap = 1;

	countIn = 4;
	kameraKaytossa.backgroundColor = color1;

	iskunNumero = 0;
	pelaajanIskunNumero = 0;

	// With 24 bpm, bpmInSeconds is 60/24 = 2.5 s; this value stays in gameTempo when Begin reloads
	// the scene in mode 3.
	if(globalVariables.gameMode == 4)
		globalVariables.gameTempo = 24;

	bpm = globalVariables.gameTempo;


	bpmInSeconds = 60 / bpm;

	// Only mode 3 shows the renderer and starts the metronome coroutine.
	if(globalVariables.gameMode == 3)
	{
		GetComponent<Renderer>().enabled = true;
		getReady = false;
		StartCoroutine("StartMetronome");
	}


	gameOver = false;

	calibrointiLeveys = Screen.width - Screen.width/20;

	if(globalVariables.gameMode == 3)
	metronomiCanvas.SetActive(true);
	else
	metronomiCanvas.SetActive(false);

	tapCanvas.SetActive(false);
	naytaGUI = true;
	}

	void Update () {

		// Fraction of the current beat that has passed: with a 2.5 s beat, 1 s after a beat gives
		// 0.4.
		float sliderArvo = (viimeisinMetronomi - Time.time) / bpmInSeconds * -1;

		Debug.Log(sliderArvo);

		// The tap canvas shows for the first 14% of each beat, 0.35 s at 2.5 s per beat;
		// tapBoolean makes SetActive run only when that state changes.
		if(sliderArvo >= 0 && sliderArvo < 0.14f)
		{
			if(tapBoolean == false)
			{
				tapCanvas.SetActive(true);
				tapBoolean = true;
			}
		} else if(tapBoolean == true)
		{
			tapCanvas.SetActive(false);
			tapBoolean = false;
		}


	 	RadialSliderValue.GetComponent<Image>().fillAmount = sliderArvo;
	 	Text pelaajanIskunNumeroTxtText = pelaajanIskunNumeroTxt.GetComponent<Text>();

	 	// Shows the taps left, 8 minus those accepted; the "#" format prints nothing for zero, so
	 	// after the eighth tap the text is empty.
	 	if(tooSoon == false)
	 	pelaajanIskunNumeroTxtText.text = String.Format("{0:#}", (8-pelaajanIskunNumero));

	 	if(tooSoon == true)
	 	pelaajanIskunNumeroTxtText.text = String.Format("Too soon!");

	    // Every touch that begins this frame calls pelaaja; a second finger on the same beat is
	    // not recorded but still triggers the flash and sound.
	    if (Input.touchCount > 0 && gameOver == false) 
	        foreach (Touch touch in Input.touches) 
	            if (touch.phase == TouchPhase.Began) 
	                pelaaja();

	if(globalVariables.gameMode != 4)
	{
		// After each tap the background blends from color2 back to color1 over a quarter beat,
		// 0.625 s at 24 bpm; this does not happen in modes 4 or 5.
		if(gameOver == false && getReady == false && globalVariables.gameMode != 5)
			kameraKaytossa.backgroundColor = Color.Lerp(color2, color1, (Time.time - variAikaAlkoi)/(bpmInSeconds/4));
	}

	}


	void OnGUI () {

	// Drawn after Continue is pressed, while the next scene loads.
	if(naytaLoadingGUI == true)
	{
		GUI.skin = tempoSkin;
		GUILayout.BeginArea(new Rect((Screen.width*0), Screen.height*0, Screen.width*1, Screen.height*1));
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		tempoSkin.label.fontSize = Screen.height/12;
		tempoSkin.label.normal.textColor = Color.black;
		GUI.Label (new Rect (Screen.width/30 + perusXarvo, perusXarvo + Screen.height/8, Screen.width - Screen.width/30*2, Screen.height/2), "Loading");
		tempoSkin.label.normal.textColor = Color.white;
		GUI.Label (new Rect (Screen.width/30, Screen.height/8, Screen.width - Screen.width/30*2, Screen.height/2), "Loading");
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}


	if(naytaGUI == true)
	{
	// Each text is drawn twice, first in black shifted by perusXarvo and then in white on top, to
	// give it a shadow.
	if(globalVariables.gameMode == 4)
	{
		kameraKaytossa.backgroundColor = color1;

		GUI.skin = tempoSkin;
		GUILayout.BeginArea(new Rect((Screen.width*0), Screen.height*0, Screen.width*1, Screen.height*1));
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();

		GUI.skin.label.fontSize = Screen.height/6;
		GUI.skin.label.normal.textColor = Color.black;
		GUI.Label (new Rect (perusXarvo,perusXarvo + Screen.height/30,Screen.width,Screen.height/9), "CALIBRATE");
		tempoSkin.label.normal.textColor = Color.white;
		GUI.Label (new Rect (0,Screen.height/30,Screen.width,Screen.height/9), "CALIBRATE");

		tempoSkin.label.fontSize = Screen.height/12;
		tempoSkin.label.normal.textColor = Color.black;
		GUI.Label (new Rect (Screen.width/30 + perusXarvo,perusXarvo + Screen.height/8,Screen.width - Screen.width/30*2,Screen.height/1.4f), "Calibration determines the amount of video latency in your device. Tap the screen with each marker.");
		tempoSkin.label.normal.textColor = Color.white;
		GUI.Label (new Rect (Screen.width/30,Screen.height/8,Screen.width - Screen.width/30*2,Screen.height/1.4f), "Calibration determines the amount of video latency in your device. Tap the screen with each marker.");

		tempoSkin.button.fontSize = Screen.height/7;
		tempoSkin.label.fontSize = Screen.height/7;
		tempoSkin.label.normal.textColor = Color.black;

		GUI.Label (new Rect (perusXarvo + Screen.width - Screen.width/3, perusXarvo + Screen.height/1.412f, Screen.width/3, Screen.height/3), "Begin!");
		tempoSkin.button.normal.textColor = Color.white;

		// Begin sets mode 3 and reloads this scene, so Start runs again and starts the metronome.
		if (GUI.Button (new Rect (Screen.width - Screen.width/3, Screen.height/1.412f, Screen.width/3, Screen.height/3), "Begin!")) {

			Debug.Log("toimii");		

			naytaGUI = true;
			globalVariables.gameMode = 3;
			Application.LoadLevel("calibrate");

		}

		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}



	if(globalVariables.gameMode == 5 && naytaGUI == true)
	{
		GUI.skin = tempoSkin;
		GUILayout.BeginArea(new Rect((Screen.width*0), Screen.height*0, Screen.width*1, Screen.height*1));
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();

		tempoSkin.label.fontSize = Screen.height/6;
		tempoSkin.label.normal.textColor = Color.black;
		GUI.Label (new Rect (perusXarvo,perusXarvo + Screen.height/30,Screen.width,Screen.height/2), "CALIBRATION SUCCESSFUL!");
		tempoSkin.label.normal.textColor = Color.white;
		GUI.Label (new Rect (0,Screen.height/30,Screen.width,Screen.height/2), "CALIBRATION SUCCESSFUL!");

		tempoSkin.label.fontSize = Screen.height/12;
		tempoSkin.label.normal.textColor = Color.black;
		// viive is in seconds, so 0.1234 prints as "123".
		GUI.Label (new Rect (Screen.width/30 + perusXarvo,perusXarvo + Screen.height/3,Screen.width - Screen.width/30*2,Screen.height/2), "CURRENT DELAY IS " + String.Format("{0:#}", globalVariables.viive*1000) + " MS");
		tempoSkin.label.normal.textColor = Color.white;
		GUI.Label (new Rect (Screen.width/30,Screen.height/3,Screen.width - Screen.width/30*2,Screen.height/2), "CURRENT DELAY IS " + String.Format("{0:#}", globalVariables.viive*1000) + " MS");

		tempoSkin.button.fontSize = Screen.height/9;
		tempoSkin.label.fontSize = Screen.height/9;
		tempoSkin.label.normal.textColor = Color.black;

		GUI.Label (new Rect (perusXarvo + Screen.width - Screen.width/2.4f, perusXarvo + Screen.height/1.412f, Screen.width/2.4f, Screen.height/3), "Continue");
		tempoSkin.button.normal.textColor = Color.white;

		if (GUI.Button (new Rect (Screen.width - Screen.width/2.4f, Screen.height/1.412f, Screen.width/2.4f, Screen.height/3), "Continue")) {

			// Saves the averaged delay, clears gameTempo and loads the next scene, with the
			// loading text drawn until it does.
			naytaLoadingGUI = true;

			kameraKaytossa.backgroundColor = color3;

			naytaGUI = false;

			PlayerPrefs.SetFloat("Viive", globalVariables.viive);

			globalVariables.gameTempo = 0;

			Application.LoadLevel("gardenLiteII");

		}

		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	}
	}

	/// <summary>
	/// Marks when the tap colour flash starts, for the Lerp in Update.
	/// </summary>
	void valahdys () {
		variAikaAlkoi = Time.time;
	}

	/// <summary>
	/// The first beat fires at once; the wait reads bpmInSeconds on each pass and the loop ends
	/// only when metronome turns false.
	/// </summary>
	IEnumerator StartMetronome() {
		while(metronome)
		{
		MetronominIsku();
		yield return new WaitForSeconds(bpmInSeconds);
		}
	}

	/// <summary>
	/// Called once per tap rather than per beat, so the accent sound falls on every fourth tap.
	/// </summary>
	void Aani () {
		if(gameOver == false)
		{
		if(tick == 0)
		GetComponent<AudioSource>().PlayOneShot(metronomi, 1);
		else
		GetComponent<AudioSource>().PlayOneShot(metronomiII, 1);	
		tick = (tick + 1) % notesPerBeat;
		}
	}



	void pelaaja () {
	if(globalVariables.gameMode == 3)
	{
		// A tap is measured from the latest beat: a delay over 0.80 s counts as too soon for that
		// beat. For example, a beat at 10.0 and a tap at 10.15 store 0.15, if this beat has not
		// already been used.
		if((Time.time - viimeisinMetronomi) < 0)
		tooSoon = true;

		if((Time.time) - (viimeisinMetronomi) > 0.80f)
		tooSoon = true;	

		if((Time.time - viimeisinMetronomi) > 0 && (Time.time) - (viimeisinMetronomi) <= 0.80f && viimeisinMetronomiTemp != viimeisinMetronomi)
		{
		tooSoon = false;
		pelaajanAjat[pelaajanIskunNumero] = Time.time - viimeisinMetronomi;

		// The eighth accepted tap averages all eight delays; eight taps at 0.12 s give viive 0.12,
		// shown as 120 ms. Mode 5 makes later calls skip all of this.
		if(pelaajanIskunNumero == 7)
		{
		globalVariables.viive = (pelaajanAjat[0] + pelaajanAjat[1] + pelaajanAjat[2] + pelaajanAjat[3] + pelaajanAjat[4] + pelaajanAjat[5] + pelaajanAjat[6] + pelaajanAjat[7])/8;

		metronomiCanvas.SetActive(false);
		GetComponent<Renderer>().enabled = false;



		globalVariables.gameMode = 5;
		}
		pelaajanIskunNumero ++;
		viimeisinMetronomiTemp = viimeisinMetronomi;
		}
		valahdys();
		Aani();
		}
	}

	/// <summary>
	/// Counts beats; scoreTimeBegins is stamped on beat countIn + 1, the fifth, and
	/// calibrointiSuunta flips on each beat in mode 3.
	/// </summary>
	void MetronominIsku () {
		viimeisinMetronomi = Time.time;
		iskunNumero++;
		if(iskunNumero == countIn + 1)
		scoreTimeBegins = Time.time;

		if(globalVariables.gameMode == 3)
		calibrointiSuunta = !calibrointiSuunta;
	}
}
