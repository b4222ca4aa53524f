/*
 * Runs the endless tapping round on a beat clock driven by DSP time. It counts in eight beats with
 * number sprites and a backing clip, and after that the player must tap once per beat. The round
 * ends on a tap that comes too early or when no tap arrives within the globalVariables.viive
 * delay. The time survived from beat 9 is stored in globalVariables before the next scene is
 * loaded.
 */
using UnityEngine;
using UnityEngine.UI;
public class endless : MonoBehaviour {
	public GameObject UIcountDownSprite; 
	public bool scoreTimeBeginsSet;

	public float bpm;
	public Camera maincamera;
	public Color color1, color2;

    public bool metronome;
    public float scoreTime, scoreTimeBegins;
    public int pelaajanKaikkiNumero, iskunNumero;

	private int luku;
	private float nextTime, bpmInSeconds;
	private bool gameOver = true;
	private bool latenssinVerran;
	private float latenssinTime;
	private float variAikaAlkoi;
	public Sprite[] numerot;

     void Awake () {
		scoreTimeBeginsSet = false;
        scoreTimeBegins = Time.time;
    }

	public void Start () {
		scoreTimeBegins = Time.time;

		//Game Modes 1 = Game 1 - 24 Taps 2 = Endless
		globalVariables.gameMode = 2;

		globalVariables.gameTempo = PlayerPrefs.GetInt("Game Tempo");
		
		// A stored tempo of 0 means none was saved, so the round falls back to 44 BPM with a
		// half-second grace delay.
		if(globalVariables.gameTempo == 0){globalVariables.gameTempo = 44;globalVariables.viive = 0.5f;}
		
		Debug.Log(globalVariables.gameTempo);
		bpm = globalVariables.gameTempo;
		// Seconds per beat: 100 BPM gives 0.6 s.
		bpmInSeconds = 60/bpm;

		// on vaan äänitiedostoja tempojen mukaan:
		GetComponent<AudioSource> ().clip = (AudioClip) Resources.Load(bpm.ToString(), typeof (AudioClip));
		luku = -1;
		latenssinVerran = false;
		gameOver = false;
		metronome = true;

		nextTime = (float)(AudioSettings.dspTime + 1) ;
	}

	public void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("mode");
		} // return to previous level

		// At most one beat fires per frame. If a frame runs longer than a beat, the remaining
		// beats fire on the following frames.
		if (AudioSettings.dspTime >= nextTime)
		{
			MetronominIsku();
			nextTime += bpmInSeconds;
		}

		// Unity also reports a touch as a mouse click by default. Clicks are therefore taken only
		// when no touch is present, which keeps one touch from counting twice.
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
        // Color.Lerp clamps its factor, so the background fades from color2 to color1 over a
        // quarter beat after each tap; at 100 BPM that is 0.15 s.
        if (gameOver == false) maincamera.GetComponent<Camera>().backgroundColor = Color.Lerp(color2, color1, (float)((AudioSettings.dspTime-variAikaAlkoi)/(bpmInSeconds/4)));

	}

	void pelaaja ()
    {
        if ( iskunNumero >= 8 ) {
			latenssinVerran=false;
            pelaajanKaikkiNumero++;
            Debug.Log ("-");
            Debug.Log("pelaajanKaikkiNumero = " + pelaajanKaikkiNumero);
            Debug.Log("iskunNumero-8 = " + (iskunNumero-7));

            // Taps count from beat 8, so by beat n at most n-7 taps are allowed; at beat 10, a
            // fourth tap ends the round.
            if ( pelaajanKaikkiNumero > (iskunNumero-7) ) {
                Debug.Log ("JOS PELAAJA ON PIDEMMÄLLÄ KUIN METRONOMI NIIN SILLOIN PELAAJA ON HÄTIKÖINYT");
                GameOver ();
            }

            valahdys ();
        }
    }

	void MetronominIsku () {

		iskunNumero ++;

		if (iskunNumero == 9) {

			Image img = (Image) UIcountDownSprite.GetComponent(typeof(Image));
			img.sprite = numerot[8];

            scoreTimeBegins = Time.time;
            scoreTimeBeginsSet = true;
        }
		
		if (iskunNumero < 9) {
            CountToEightAndTapInTime ();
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

	void CountToEightAndTapInTime () {
		luku++;
        Image img = (Image) UIcountDownSprite.GetComponent(typeof(Image));
        img.sprite = numerot[luku];
        if (iskunNumero == 1) GetComponent<AudioSource>().Play();
	} 

    void valahdys ()
    {
        variAikaAlkoi = (float)AudioSettings.dspTime;
    }

    void GameOver ()
    {
		scoreTime = Time.time - scoreTimeBegins;

		// The round ended before beat 9, so no time is scored.
		if ( scoreTimeBeginsSet == false) {
			Debug.Log ("Poikkeus");
			scoreTime = 0;
		}

		globalVariables.scoreTime = scoreTime;
        metronome = false;
		gameOver = true;
		if (pelaajanKaikkiNumero == 0 || scoreTime == 0) {
			Application.LoadLevel("tutorials");
		} else {
			Application.LoadLevel("score");
		}

	}
}
