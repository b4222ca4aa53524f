/*
 * Runs the 24-tap round on a beat clock driven by DSP time. After an eight-beat count-in the
 * player taps along, and the DSP time of each tap is recorded. At beat 9 the metronome times are
 * filled with predicted beat times, which the measured times of beats 10 to 32 then replace. On
 * the 24th tap both arrays are copied into globalVariables fields and the score scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
public class h : MonoBehaviour {
	public GameObject vielaTaps, UIcountDownSprite;
	public float bpm;

	private bool showGUI;
	public Camera maincamera;
	public Color color1, color2;

	private int luku;
	public int iskunNumero, pelaajanIskunNumero;
	private float fontinKokoGuissa, nextTime, bpmInSeconds;
	private bool gameOver = true;
	private float variAikaAlkoi;
	private int forLoop;
	/// <summary>
	/// Both arrays are sized outside the code and must hold at least 24 entries, because indices 0
	/// to 23 are written.
	/// </summary>
	public float[] metroniminAjat, pelaajanAjat;
	public Sprite[] numerot;

	public void Start () {
		showGUI = false;
		fontinKokoGuissa = Screen.height/20;

		//Game Modes 1 = Game 1 - 24 Taps 2 = Endless
		globalVariables.gameMode = 1;

		globalVariables.gameTempo = PlayerPrefs.GetInt("Game Tempo");
		
		// A stored tempo of 0 falls back to 94 BPM with a half-second grace delay.
		if(globalVariables.gameTempo == 0){globalVariables.gameTempo = 94;globalVariables.viive = 0.5f;}
		
		bpm = globalVariables.gameTempo;
		bpmInSeconds = 60/bpm;

		// on vaan äänitiedostoja tempojen mukaan:
		GetComponent<AudioSource> ().clip = (AudioClip) Resources.Load(bpm.ToString(), typeof (AudioClip));
		luku = -1;
		gameOver = false;

		nextTime = (float)(AudioSettings.dspTime + 1) ;
	}

	public void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("mode");
		} // return to previous level

		if (AudioSettings.dspTime >= nextTime)
		{
			MetronominIsku();
			nextTime += bpmInSeconds;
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

        if (gameOver == false) maincamera.GetComponent<Camera>().backgroundColor = Color.Lerp(color2, color1, (float)((AudioSettings.dspTime - variAikaAlkoi)/(bpmInSeconds/4)));

        // After 20 taps the label reads "(4 taps left)". At 24 taps it is no longer updated.
        if (showGUI == true && (24 - pelaajanIskunNumero) > 0) {
			Text txt = (Text) vielaTaps.GetComponent(typeof(Text));
			txt.text = "(" + (24-pelaajanIskunNumero) + " taps left)";
		}
	}

	void MetronominIsku () {
		iskunNumero ++;

		// Beats 1 to 9 are the count-in and show sprites 0 to 8, so numerot needs at least nine
		// entries.
		if (iskunNumero < 10) {
            CountToEightAndTapInTime ();

			if ( iskunNumero == 9 ) {
	            metroniminAjat[(iskunNumero-9)] = (float)AudioSettings.dspTime;

	            // Predicted times from beat 9 onward: with beat 9 at 10.0 s and 120 BPM, entry 3
	            // is 11.5 s. These values remain if the round ends before later beats are
	            // measured.
	            for (forLoop=0; forLoop<24; forLoop++ ) {
	                metroniminAjat[forLoop] = metroniminAjat[(iskunNumero-9)] + (forLoop*bpmInSeconds);
	            }
	        }
        }
		// GAME ON
		else if ( (globalVariables.gameMode == 1 && iskunNumero < 33) ) {
            // Beats 10 to 32 overwrite entries 1 to 23 with the time Update saw each beat, which
            // can trail the predicted time by up to a frame.
            metroniminAjat[(iskunNumero-9)] = (float)AudioSettings.dspTime;
		}
    }

	void CountToEightAndTapInTime () {
		luku++;
        Image img = (Image) UIcountDownSprite.GetComponent(typeof(Image));
        img.sprite = numerot[luku];

        // The backing clip starts once, on the first beat.
        if (iskunNumero == 1) GetComponent<AudioSource>().Play();

		// luku 8 is beat 9, so the taps-left label appears with the first scored beat.
		if(luku == 8) {showGUI = true;}
	} 


	void pelaaja ()
    {
        // Taps are recorded from beat 8, one beat before scoring starts, and none are recorded
        // after the 24th.
        if ( iskunNumero >= 8 && pelaajanIskunNumero < 24 ) 
        {
            pelaajanAjat[pelaajanIskunNumero] = (float)AudioSettings.dspTime;

            valahdys();

            pelaajanIskunNumero ++;

            if ( pelaajanIskunNumero == 24 ) GameOver ();
        }
    }

    void valahdys ()
    {
        variAikaAlkoi = (float)AudioSettings.dspTime;
    }

    /// <summary>
    /// If the 24th tap comes before beat 32, the later metronome entries still hold their predicted
    /// values.
    /// </summary>
    void GameOver ()
    {
		gameOver = true;
		globalVariables.metronomiAika0 = metroniminAjat[0];
		globalVariables.metronomiAika1 = metroniminAjat[1];
		globalVariables.metronomiAika2 = metroniminAjat[2];
		globalVariables.metronomiAika3 = metroniminAjat[3];
		globalVariables.metronomiAika4 = metroniminAjat[4];
		globalVariables.metronomiAika5 = metroniminAjat[5];
		globalVariables.metronomiAika6 = metroniminAjat[6];
		globalVariables.metronomiAika7 = metroniminAjat[7];
		globalVariables.metronomiAika8 = metroniminAjat[8];
		globalVariables.metronomiAika9 = metroniminAjat[9];
		globalVariables.metronomiAika10 = metroniminAjat[10];
		globalVariables.metronomiAika11 = metroniminAjat[11];
		globalVariables.metronomiAika12 = metroniminAjat[12];
		globalVariables.metronomiAika13 = metroniminAjat[13];
		globalVariables.metronomiAika14 = metroniminAjat[14];
		globalVariables.metronomiAika15 = metroniminAjat[15];
		globalVariables.metronomiAika16 = metroniminAjat[16];
		globalVariables.metronomiAika17 = metroniminAjat[17];
		globalVariables.metronomiAika18 = metroniminAjat[18];
		globalVariables.metronomiAika19 = metroniminAjat[19];
		globalVariables.metronomiAika20 = metroniminAjat[20];
		globalVariables.metronomiAika21 = metroniminAjat[21];
		globalVariables.metronomiAika22 = metroniminAjat[22];
		globalVariables.metronomiAika23 = metroniminAjat[23];

		globalVariables.pelaajanAika0 = pelaajanAjat[0];
		globalVariables.pelaajanAika1 = pelaajanAjat[1];
		globalVariables.pelaajanAika2 = pelaajanAjat[2];
		globalVariables.pelaajanAika3 = pelaajanAjat[3];
		globalVariables.pelaajanAika4 = pelaajanAjat[4];
		globalVariables.pelaajanAika5 = pelaajanAjat[5];
		globalVariables.pelaajanAika6 = pelaajanAjat[6];
		globalVariables.pelaajanAika7 = pelaajanAjat[7];
		globalVariables.pelaajanAika8 = pelaajanAjat[8];
		globalVariables.pelaajanAika9 = pelaajanAjat[9];
		globalVariables.pelaajanAika10 = pelaajanAjat[10];
		globalVariables.pelaajanAika11 = pelaajanAjat[11];
		globalVariables.pelaajanAika12 = pelaajanAjat[12];
		globalVariables.pelaajanAika13 = pelaajanAjat[13];
		globalVariables.pelaajanAika14 = pelaajanAjat[14];
		globalVariables.pelaajanAika15 = pelaajanAjat[15];
		globalVariables.pelaajanAika16 = pelaajanAjat[16];
		globalVariables.pelaajanAika17 = pelaajanAjat[17];
		globalVariables.pelaajanAika18 = pelaajanAjat[18];
		globalVariables.pelaajanAika19 = pelaajanAjat[19];
		globalVariables.pelaajanAika20 = pelaajanAjat[20];
		globalVariables.pelaajanAika21 = pelaajanAjat[21];
		globalVariables.pelaajanAika22 = pelaajanAjat[22];
		globalVariables.pelaajanAika23 = pelaajanAjat[23];

		Application.LoadLevel("score");
	}
}
