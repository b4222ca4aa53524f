/*
 * Runs the endless round with a click synthesized on the audio thread. OnAudioFilterRead mixes a
 * decaying sine into each buffer and counts ticks on the sample clock, and each tick advances the
 * beat counter. The audio thread only records which sprite to show; Update applies it, handles
 * taps, checks the grace deadline and fades the background. The click is muted at beat 9, and from
 * then on the player must tap once per beat.
 */
using System;
using UnityEngine;

/// <summary>
/// The audio callback below needs an AudioSource on the same object, and this attribute adds one
/// when it is missing.
/// </summary>
[RequireComponent (typeof (AudioSource))]

public class endlessA : MonoBehaviour {

	public double bpm = 140; //bpm
	public float gain = 0.5f;
	public int signatureHi = 4; //amount of ticks per beat
	public int signatureLo = 4; //size of a beat (4 - quarter note, 8 - eight note, etc..)

	private double nextTick; // The next tick, measured in dspTime (warning: not accurate!)
	private float amp = 0.0f;
	private float phase = 0.0f;
	private double sampleRate = 0.0f;
	private int accent;
	private bool running = false;
	
	private int luku;
	private bool latenssinVerran;
	private bool gameOver = true;
	private float latenssinTime;
	private float variAikaAlkoi;
	private float bpmInSeconds;
	public Sprite[] numerot;

	public bool metronome;
	public float scoreTime, scoreTimeBegins;
	public int iskunNumero, pelaajanKaikkiNumero;
	public Camera maincamera;
	public Color color1, color2;


	public void Start () {

		//Game Modes 1 = Game 1 - 24 Taps 2 = Endless
		globalVariables.gameMode = 2;

		// Unlike endless, this does not read the tempo from PlayerPrefs. It uses the current
		// shared value, falling back to 44 BPM with a half-second grace delay when that value is
		// 0.
		if(globalVariables.gameTempo == 0){globalVariables.gameTempo = 44;globalVariables.viive = 0.5f;}
		bpm = globalVariables.gameTempo;
		bpmInSeconds = (float)(60/bpm);

		luku = -1;
		latenssinVerran = false;
		gameOver = false;
		// Starting at the top of the bar makes the first tick wrap to 1, so it plays accented at
		// double amplitude.
		accent = signatureHi;

		double startTick = AudioSettings.dspTime;
		sampleRate = AudioSettings.outputSampleRate;
        // Tick positions are kept in samples. Starting at the current sample makes the first tick
        // fire in the first audio buffer.
        nextTick = startTick * sampleRate;
		running = true;
		metronome = true;

		StartMetronome();
	}

	void OnAudioFilterRead(float[] data, int channels) {
		if (!running) return;
		
		// Samples between ticks: 48000 Hz at 100 BPM with signatureLo 4 gives 48000 * 0.6 * 4 / 4
		// = 28800.
		double samplesPerTick = sampleRate * 60.0F / bpm * 4.0F / signatureLo;
		double sample = AudioSettings.dspTime * sampleRate;

		int dataLen = data.Length / channels;

		int n = 0;
		while (n < dataLen) {
			float x = gain * amp * Mathf.Sin(phase);
			int i = 0;
			while (i < channels) {
				// Buffers are interleaved, so sample n of channel i sits at n*channels+i, and the
				// click is added to the data already there.
				data[n * channels + i] += x;
				i++;
			}

			// A loop rather than an if, so that every tick due by this sample fires.
			while (sample + n >= nextTick) {
				nextTick += samplesPerTick;
				amp = 1.0F;
				if (++accent > signatureHi) {
					accent = 1;
					amp *= 2.0F;
				}
				MetronominIskuA();
				Debug.Log ("Tick");
			}
			
			// Phase advances faster while the click is loud, and amp decays by 0.993 per sample,
			// so after 100 samples a click is at about half its starting level.
			phase += amp * 0.3F;
			amp *= 0.993F;
			n++;
		}
	}

	/// <summary>
	/// This runs on the audio thread, so it only changes plain fields; the sprite is applied later
	/// by Update.
	/// </summary>
	void MetronominIskuA() {
		iskunNumero ++;

		// aloitukselle metronomi paussisten taps äänten jälkeen:
		if (iskunNumero == 9) {
            // Muting the gain leaves the ticks running, so beats keep counting after the count-in.
            gain = 0.0F;
            naytaSprite = 8;
            scoreTimeBegins = (float)AudioSettings.dspTime;
        }

		// aloitus count handsit:
		else if (iskunNumero < 9) {
			luku++;
			naytaSprite  = luku;
			valahdys();
		}

		if (iskunNumero > 9) {
			// jos metronomin kautta tullaan pitemmälle fast forwardilla kuin pelaaja pääsee eli mitään ei ole tapattu
			if ( iskunNumero-9 > pelaajanKaikkiNumero && latenssinVerran == false ) {
				Debug.Log ("METRONOMI ON PIDEMMÄLLÄ KUIN PELAAJA JOTEN MENNÄÄN LATENSSIN PITUISELLE JATKOAJALLE. JA ISKUNNUMERO = " + iskunNumero );
				latenssinVerran=true;
				latenssinTime = (float) AudioSettings.dspTime + globalVariables.viive;
			}
		}
	}

	public void Update () {
		// A new sprite index set on the audio thread is shown here, on the main thread.
		if (naytaSprite != naytaSpriteKaytossa)
		{
			GetComponent<SpriteRenderer>().sprite = numerot[naytaSprite];
			naytaSpriteKaytossa = naytaSprite; 
		}

		if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && gameOver == false) {
            pelaaja ();
        }

        if (Input.touchCount > 0 && gameOver == false) {
            foreach (Touch touch in Input.touches)  {
                if (touch.phase == TouchPhase.Began) {
                    pelaaja ();
                }
            }
		}

		if (gameOver==false && (latenssinVerran == true) ) {
			if (AudioSettings.dspTime > latenssinTime) {
				Debug.Log ("Latenssi game over");
				GameOver ();
			}
		}

		if (gameOver == false) maincamera.GetComponent<Camera>().backgroundColor = Color.Lerp(color2, color1, (float)((AudioSettings.dspTime-variAikaAlkoi)/(bpmInSeconds/4)));
		
	}

	/// <summary>
	/// Both fields start at -1, so Update draws nothing until the first tick sets an index.
	/// </summary>
	private int naytaSpriteKaytossa = -1;
	private int naytaSprite = -1;


	public void StartMetronome () {
	}
	
	public void pelaaja () {

		if ( iskunNumero >= 8 ) {
			latenssinVerran=false;
			pelaajanKaikkiNumero++;
			Debug.Log ("-");
			Debug.Log("pelaajanKaikkiNumero = " + pelaajanKaikkiNumero);
			Debug.Log("iskunNumero-8 = " + (iskunNumero-7)) ;
			if ( pelaajanKaikkiNumero > (iskunNumero-7) ) {
				Debug.Log ("JOS PELAAJA ON PIDEMMÄLLÄ KUIN METRONOMI NIIN SILLOIN PELAAJA ON HÄTIKÖINYT");
				GameOver ();
			}
			valahdys();
		}
	}
	
	public void GameOver () {

		// Time is measured from beat 9 on the DSP clock; a round that ends before it scores 0.
		scoreTime = (float)(AudioSettings.dspTime - scoreTimeBegins);
		if (iskunNumero < 9) scoreTime = 0;
		globalVariables.scoreTime = scoreTime;

		metronome=false;
		gameOver = true;

		// No taps or a zero time send the player back to the tutorial instead of the score screen.
		if (pelaajanKaikkiNumero == 0 || scoreTime == 0) {
			Application.LoadLevel("tutorials");
		} else {
			Application.LoadLevel("score");
		}
	}
	
	void  valahdys ()
	{
		variAikaAlkoi = (float)AudioSettings.dspTime;
	}

	void MetronominIsku () {
		iskunNumero ++;
       
		// aloitukselle metronomi paussisten taps äänten jälkeen:
		if (iskunNumero == 9) {
			SpriteRenderer SprRen = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
			SprRen.sprite = numerot[8];
			scoreTimeBegins = (float)AudioSettings.dspTime;
		}

		// aloitus count handsit:
		if (iskunNumero < 9) {
            CountToEightAndTapInTime ();
        }

		if (iskunNumero > 9) {
			// jos metronomin kautta tullaan pitemmälle fast forwardilla kuin pelaaja pääsee eli mitään ei ole tapattu
			if ( iskunNumero-9 > pelaajanKaikkiNumero  && latenssinVerran == false ) {
				Debug.Log ("METRONOMI ON PIDEMMÄLLÄ KUIN PELAAJA JOTEN MENNÄÄN LATENSSIN PITUISELLE JATKOAJALLE. JA ISKUNNUMERO = "+iskunNumero );
				latenssinVerran=true;
				latenssinTime =  (float)AudioSettings.dspTime + globalVariables.viive;
			}
		}
    }

	void CountToEightAndTapInTime () {
		SpriteRenderer SprRen = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
		luku++;
		SprRen.sprite = numerot[luku];
		GetComponent<AudioSource>().Play();
		valahdys ();
	}
}
