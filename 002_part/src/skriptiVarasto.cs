/*
 * Shows the end-of-round results for two game modes selected by globalVariables.gameMode, and
 * submits the player's score online. In mode 1, Start runs a coroutine that compares 24 tap times
 * with metronome beat times shifted by globalVariables.viive and sums the gaps into a score in
 * milliseconds. OnGUI then animates one bar per tap from that data, and the best score (the
 * lowest) is kept in PlayerPrefs. In mode 2, Start takes the elapsed time, keeps the highest in
 * PlayerPrefs and formats it as a clock string. The Continue and Try Again handlers start
 * coroutines that post name, score and an MD5 hash, then fetch the list position and the score
 * list; Update and OnGUI read the flags these set to choose what is drawn.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class skriptiVarasto : MonoBehaviour
{
    /// <summary>
    /// UI object holding a Text component; Update writes the score line, the time line or an empty
    /// string into it every frame.
    /// </summary>
    public GameObject sunScoreTxt;
    public GameObject senseiTxt;
    public GameObject YourNewRecord;
    public GameObject TryAgainNappi;
    public GameObject ContinueNappi;
    /// <summary>
    /// Tempo in beats per minute, copied from globalVariables.gameTempo in mode 1.
    /// </summary>
    public float bpm;
    public Texture2D palkkiYlos;
    public Texture2D palkkiAlas;
    /// <summary>
    /// Score that is submitted: in mode 2 the elapsed time from globalVariables, in mode 1 the
    /// summed tap deviation in seconds set at the end of laskeTarkkuusScoreNow.
    /// </summary>
    public float scoreTime;
    public AudioClip kongo;
    public AudioClip kongoII;
    public GUISkin bravaVanGUISkin;
    /// <summary>
    /// Contents of the name text field, loaded from the "Player Name" preference and saved back
    /// there on every submit.
    /// </summary>
    public string stringToEdit;
    public string pelaajanNimi;
    public string parasNimi;
    public string parasId;
    /// <summary>
    /// Raw server reply for the score list; naytaHighscore splits it into one row per line.
    /// </summary>
    public string kokoScoreLista;
    /// <summary>
    /// Length of one beat in seconds, 60 / bpm; at 94 bpm this is about 0.638 s.
    /// </summary>
    public float bpmInSeconds;
    /// <summary>
    /// Master switch for OnGUI; the submit coroutines clear it while their requests run and set it
    /// again to show the list.
    /// </summary>
    private bool naytaGUI;
    /// <summary>
    /// When set, both OnGUI and Update switch from the result view to the score list and the Try
    /// Again button starts a new round.
    /// </summary>
    private bool GUInaytaHighscore;
    /// <summary>
    /// Set when this round replaced the local best in PlayerPrefs; it selects the record text and
    /// decides whether the best name and id are stored.
    /// </summary>
    private bool uusiEnnatys;
    private string pelaajanAikaOn;
    private bool GUIpelaajanNimi;
    /// <summary>
    /// Place returned by the position query: 1 to 10 when in the top ten, otherwise 100.
    /// naytaHighscore uses it to pick the yellow row.
    /// </summary>
    private int varitaSija;
    /// <summary>
    /// PlayerPrefs key for the local best, built from tempo and mode, e.g. tempo 94 in mode 2 gives
    /// "BestTimeLevelBPM94GAMEMODE2".
    /// </summary>
    private string parasAika;
    /// <summary>
    /// Loop counter shared by each loop in this class; laskeTarkkuusScoreNow keeps it across its
    /// yields, so anything that resets it during that time would change which tap the coroutine is
    /// working on.
    /// </summary>
    private int forLoop;
    private float varjoLeveys;
    /// <summary>
    /// Sum of the absolute gaps, in seconds, between each tap and its shifted beat over all 24
    /// taps.
    /// </summary>
    private float scoreAccuracyTrue;
    /// <summary>
    /// Largest single gap among the 24 taps, used to scale the bars.
    /// </summary>
    private float scoreDifference;
    /// <summary>
    /// Bar scale: the largest gap rounded up to a whole number of beats, so each bar fraction stays
    /// at or below 1.
    /// </summary>
    private float suhde;
    /// <summary>
    /// Amount a bar grows per animation step; set to 0.024 in mode 1.
    /// </summary>
    private float palkinSuhteellinen;
    private string sensei;
    /// <summary>
    /// Score shown in Update, in milliseconds.
    /// </summary>
    private float scoreAccuracy;
    /// <summary>
    /// Multiplier from seconds to milliseconds (1000).
    /// </summary>
    private int pisteidenKerroin;
    /// <summary>
    /// Becomes true only when the scoring animation has finished, which lets Try Again submit in
    /// mode 1.
    /// </summary>
    private bool naytaTryAgain;
    /// <summary>
    /// Shows the name field under the bars once scoring is done.
    /// </summary>
    private bool annaNimi;
    private float palkkienValiGrafiikassa;
    private float palkkienKorkeusGrafiikassa;
    private float palkkienRako;
    /// <summary>
    /// When true, the 24-tap submit loads the "mode" scene instead of showing the score list.
    /// </summary>
    private bool tryAgain;
    /// <summary>
    /// Appended to the hashed text but never put into a request URL itself.
    /// </summary>
    private string secretKey = "YOUR_SECRET_KEY";
    /// <summary>
    /// Base URLs; each request appends its own query parameters to these.
    /// </summary>
    public string addScoreUrl = "http://scores.example/MOT/addscore.php?";
    public string highscoreUrl = "http://scores.example/MOT/display.php?";
    public string getpositionUrl = "http://scores.example/MOT/getposition.php?";
    /// <summary>
    /// Position request, kept as a field so it can be checked after the coroutine yields on it.
    /// </summary>
    public WWW gp_get;
    public WWW hs_get;
    /// <summary>
    /// Beat times for the 24 taps; these arrays must hold at least 24 entries, since indices 0 to
    /// 23 are written and read directly.
    /// </summary>
    public float[] metroniminAjat;
    public float[] pelaajanAjat;
    /// <summary>
    /// Target bar fractions for early taps (vasen) and late taps (oikea); the arrays ending in A
    /// hold the animated values that OnGUI actually draws.
    /// </summary>
    public float[] vasenPalkkiPros;
    public float[] oikeaPalkkiPros;
    public float[] vasenPalkkiProsA;
    public float[] oikeaPalkkiProsA;
    public void Start()
    {
        // Screen.width / 240 is integer division, so the fraction is dropped before the value is
        // stored as a float.
        varjoLeveys = Screen.width / 240;
        naytaGUI = false;
        stringToEdit = PlayerPrefs.GetString("Player Name");
        // An empty preference means no name has been saved yet, so the field starts with a prompt
        // word.
        if (stringToEdit == string.Empty) stringToEdit = "Name";
        // Mode 1: a tempo of 0 means none is saved, so the code falls back to 94 bpm and a 0.5 s
        // delay before computing the beat length.
        if (globalVariables.gameMode == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(kongoII, 0.54f);
            globalVariables.gameTempo = PlayerPrefs.GetInt("Game Tempo");
            if (globalVariables.gameTempo == 0)
            {
                globalVariables.gameTempo = 94;
                globalVariables.viive = 0.5f;
            }
            bpm = globalVariables.gameTempo;
            // bpm is a float, so this is float division: 94 bpm gives 60 / 94 ≈ 0.638 s.
            bpmInSeconds = 60 / bpm;
            palkinSuhteellinen = 0.024f;
            pisteidenKerroin = 1000;
            // Scoring runs as a coroutine so that the bars can grow over several frames instead of
            // appearing at once.
            StartCoroutine(laskeTarkkuusScoreNow());
        }
        // Mode 2 plays kongo at 0.24 volume here and kongoII again inside the block below, so both
        // clips overlap.
        if (globalVariables.gameMode == 2) GetComponent<AudioSource>().PlayOneShot(kongo, 0.24f);
        if (globalVariables.gameMode == 2)
        {
            GUInaytaHighscore = false;
            GUIpelaajanNimi = false;
            scoreTime = globalVariables.scoreTime;
            GetComponent<AudioSource>().PlayOneShot(kongoII, 0.54f);
            // Mode 2 needs no animation, so the time is scored and formatted right away.
            laskeTimeScoreNow();
        }
    }
    public void Update()
    {
        // Looked up every frame, because both modes write into this text.
        Text sunScore = (Text)sunScoreTxt.GetComponent(typeof(Text));
        // The else below belongs to the inner if: in mode 1, once the list is shown, the Try Again
        // button appears and the score text is cleared.
        if (globalVariables.gameMode == 1)
            if (globalVariables.gameMode == 1 && !GUInaytaHighscore)
            {
                // The "#" format rounds to a whole number and prints nothing for 0, e.g. 12.6 ms
                // shows as "13 ms".
                if (!uusiEnnatys) sunScore.text = "Your Score\n" + scoreAccuracy.ToString("#") + " ms";
                if (uusiEnnatys == true) sunScore.text = "Your new record!\n" + scoreAccuracy.ToString("#") + " ms";
                Text senseiText = (Text)senseiTxt.GetComponent(typeof(Text));
                senseiText.text = sensei;
            }
            else
            {
                TryAgainNappi.SetActive(true);
                sunScore.text = string.Empty;
            }
        // Mode 2: while the name field is up, the time string and any record banner are shown;
        // once the list is shown, only the Try Again button remains.
        if (globalVariables.gameMode == 2)
            if (GUIpelaajanNimi == true)
            {
                TryAgainNappi.SetActive(false);
                if (uusiEnnatys == true) YourNewRecord.SetActive(true);
                sunScore.text = pelaajanAikaOn;
            }
            else
            {
                TryAgainNappi.SetActive(true);
                YourNewRecord.SetActive(false);
                sunScore.text = string.Empty;
            }
    }
    /// <summary>
    /// After the list is shown, this reloads the game scene for the current mode. Before that, only
    /// mode 1 reacts, and only after scoring has finished; it then submits and restarts without
    /// showing the list.
    /// </summary>
    public void NappiTryAgain()
    {
        if (GUInaytaHighscore == true)
        {
            if (globalVariables.gameMode == 1) Application.LoadLevel("24taps");
            if (globalVariables.gameMode == 2) Application.LoadLevel("endless");
        }
        else if (globalVariables.gameMode == 1 && naytaTryAgain == true) StartCoroutine(ONLYtallennaPelaajanNimiJaScore24TAPS());
    }
    /// <summary>
    /// After the list is shown, this goes back to mode selection. Otherwise it starts the submit
    /// coroutine for the current mode, but only while that mode's result view is up.
    /// </summary>
    public void NappiContinue()
    {
        if (GUInaytaHighscore == true) Application.LoadLevel("mode");
        else
        {
            if (globalVariables.gameMode == 1 && naytaGUI == true) StartCoroutine(tallennaPelaajanNimiJaScore24TAPS());
            if (globalVariables.gameMode == 2 && GUIpelaajanNimi == true) StartCoroutine(ENDLESStallenna());
        }
    }
    /// <summary>
    /// Immediate-mode GUI, called one or more times per frame, so every rectangle is recomputed
    /// from the current screen size on each call.
    /// </summary>
    public void OnGUI()
    {
        if (naytaGUI)
        {
            if (globalVariables.gameMode == 1)
            {
                if (globalVariables.gameMode == 1 && GUInaytaHighscore == true) naytaHighscore();
                if (globalVariables.gameMode == 1 && !GUInaytaHighscore)
                {
                    // Bar inset: Screen.width / 64 is integer division, then doubled, e.g. a width
                    // of 1280 gives 40 px.
                    palkkienValiGrafiikassa = Screen.width / 64 * 2;
                    palkkienKorkeusGrafiikassa = Screen.height * 0.34f;
                    palkkienRako = 25f;
                    // Tap i is drawn at x = width / 25 * i + inset with width width / 12 - 2 *
                    // inset, e.g. 1280 px gives steps of 51.2 px and bars of about 26.7 px. The up
                    // texture uses a negative height so it extends above the midline for early
                    // taps; the down texture extends below it for late taps. A full fraction of 1
                    // is 34% of the screen height.
                    GUI.DrawTexture(new Rect(0 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[0] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(0 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[0]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 1 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[1] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 1 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[1]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 2 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[2] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 2 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[2]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 3 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[3] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 3 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[3]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 4 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[4] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 4 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[4]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 5 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[5] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 5 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[5]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 6 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[6] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 6 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[6]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 7 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[7] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 7 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[7]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 8 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[8] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 8 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[8]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 9 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[9] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 9 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[9]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 10 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[10] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 10 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[10]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 11 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[11] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 11 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[11]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 12 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[12] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 12 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[12]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 13 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[13] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 13 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[13]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 14 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[14] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 14 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[14]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 15 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[15] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 15 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[15]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 16 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[16] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 16 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[16]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 17 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[17] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 17 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[17]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 18 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[18] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 18 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[18]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 19 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[19] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 19 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[19]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 20 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[20] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 20 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[20]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 21 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[21] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 21 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[21]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 22 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[22] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 22 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[22]), palkkiAlas);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 23 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * vasenPalkkiProsA[23] * -1), palkkiYlos);
                    GUI.DrawTexture(new Rect(Screen.width / palkkienRako * 23 + palkkienValiGrafiikassa, Screen.height / 2, Screen.width / 12f - palkkienValiGrafiikassa * 2, palkkienKorkeusGrafiikassa * oikeaPalkkiProsA[23]), palkkiAlas);
                    // Name entry under the bars, limited to 24 characters; the font size is
                    // written into the shared skin asset every call.
                    if (annaNimi)
                    {
                        GUI.skin = bravaVanGUISkin;
                        bravaVanGUISkin.textField.fontSize = Screen.height / 11;
                        stringToEdit = GUI.TextField(new Rect(0, Screen.height / 1.81f, Screen.width, Screen.height / 5), stringToEdit, 24);
                    }
                }
            }
            // Mode 2 draws either the score list or the name field, depending on which flag the
            // flow has set.
            if (globalVariables.gameMode == 2)
            {
                GUI.skin = bravaVanGUISkin;
                if (GUInaytaHighscore == true) naytaHighscore();
                if (GUIpelaajanNimi == true)
                {
                    bravaVanGUISkin.textField.fontSize = Screen.height / 11;
                    stringToEdit = GUI.TextField(new Rect(0, Screen.height / 1.81f, Screen.width, Screen.height / 5), stringToEdit, 24);
                }
            }
        }
    }
    /// <summary>
    /// PlayerPrefs.GetFloat returns 0 for a missing key, so the first run stores the time as the
    /// best. In this mode a longer time is better, so only a strictly larger value replaces the
    /// stored best.
    /// </summary>
    public void laskeTimeScoreNow()
    {
        parasAika = "BestTimeLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
        Debug.Log("parasAika = " + parasAika);
        Debug.Log("PlayerPrefs.GetFloat(parasAika) = " + PlayerPrefs.GetFloat(parasAika));
        if (PlayerPrefs.GetFloat(parasAika) == 0)
        {
            PlayerPrefs.SetFloat(parasAika, scoreTime);
            uusiEnnatys = true;
            Debug.Log("Ennätys ok! Eka aika.");
        }
        if (scoreTime > PlayerPrefs.GetFloat(parasAika))
        {
            Debug.Log("Ennätys ok! Parempi kuin ennen.");
            uusiEnnatys = true;
            PlayerPrefs.SetFloat(parasAika, scoreTime);
        }
        // Times of an hour or more are shown as h:m:s, e.g. 3725 s gives "Time: 01:02:05"; shorter
        // times are shown as m:s, e.g. 125 s gives "Time: 02:05".
        if (scoreTime >= 3600) pelaajanAikaOn = "Time: " + Mathf.Floor(scoreTime / 3600).ToString("00") + ":" + Mathf.Floor((scoreTime % 3600) / 60).ToString("00") + ":" + Mathf.Floor((scoreTime % 3600) % 60).ToString("00");
        else pelaajanAikaOn = "Time: " + Mathf.Floor((scoreTime % 3600) / 60).ToString("00") + ":" + Mathf.Floor((scoreTime % 3600) % 60).ToString("00");
        // Shows the name field and turns OnGUI back on.
        GUIpelaajanNimi = true;
        naytaGUI = true;
    }
    public IEnumerator ENDLESStallenna()
    {
        // Stays 0 if the post fails or its reply is not an integer, and 0 is then sent in the
        // position query.
        int id = 0;
        Debug.Log("function ENDLESStallenna()");
        // Hides the name field and GUI while the three requests run in order.
        naytaGUI = false;
        GUIpelaajanNimi = false;
        PlayerPrefs.SetString("Player Name", stringToEdit);
        pelaajanNimi = stringToEdit;
        // The hash and the URL build scoreTime with the same default float-to-string conversion,
        // so both carry the same text for it.
        string hash = md5functions.Md5Sum(pelaajanNimi + scoreTime + globalVariables.gameTempo + globalVariables.gameMode + secretKey);
        // Only the name is URL-escaped; the other values are numbers.
        string addscore_url = addScoreUrl + "name=" + WWW.EscapeURL(pelaajanNimi) + "&score=" + scoreTime + "&bpm=" + globalVariables.gameTempo + "&game_mode=" + globalVariables.gameMode + "&hash=" + hash + "&platform=3";
        WWW as_get = new WWW(addscore_url);
        // Yielding on the WWW pauses the coroutine until the request completes.
        yield return as_get;
        if (!string.IsNullOrEmpty(as_get.error)) print("There was an error posting the high score: " + as_get.error);
        else
        {
            string highscore_url = highscoreUrl;
            // The post's reply is read as the new entry's id; when it parses, the stored list URL
            // points at that entry.
            if (int.TryParse(as_get.text, out id)) highscore_url = highscoreUrl + "id=" + id;
            else highscore_url = highscoreUrl;
            globalVariables.highscore_url = highscore_url;
        }
        globalVariables.madeToTop10 = false;
        globalVariables.worldRecord = false;
        // The position is asked for in descending order because a higher time ranks first in this
        // mode; this appends to the field itself.
        getpositionUrl = getpositionUrl + "id=" + id + "&order=desc";
        gp_get = new WWW(getpositionUrl);
        yield return gp_get;
        if (!string.IsNullOrEmpty(gp_get.error)) print("There was an error getting the high score: " + gp_get.error);
        else
        {
            int.TryParse(gp_get.text, out int theInt);
            varitaSija = 100;
            // Place 2 to 10 counts as top ten; place 1 also counts as a world record. Any other
            // value, including 0 from a reply that failed to parse, leaves the place at 100.
            if (theInt < 11 && theInt > 1)
            {
                globalVariables.madeToTop10 = true;
                varitaSija = theInt;
            }
            if (theInt == 1)
            {
                globalVariables.madeToTop10 = true;
                globalVariables.worldRecord = true;
                varitaSija = theInt;
            }
        }
        // The best name and server id are stored under per-tempo, per-mode keys, next to the best
        // time.
        if (uusiEnnatys == true)
        {
            parasNimi = "BestNameLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
            parasId = "BestIdLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
            PlayerPrefs.SetString(parasNimi, pelaajanNimi);
            PlayerPrefs.SetInt(parasId, id);
        }
        // Outside the top ten the list is loaded around the player's own entry; inside it the list
        // is filtered by tempo and mode.
        if (!globalVariables.madeToTop10) highscoreUrl = globalVariables.highscore_url + "&order=desc";
        if (globalVariables.madeToTop10 == true) highscoreUrl = highscoreUrl + "bpm=" + globalVariables.gameTempo + "&game_mode=" + globalVariables.gameMode + "&order=desc";
        // Shown by naytaHighscore until the list reply arrives, or kept if the request fails.
        kokoScoreLista = "Loading scores\n(Internet access required)";
        hs_get = new WWW(highscoreUrl);
        yield return hs_get;
        if (!string.IsNullOrEmpty(hs_get.error)) print("There was an error getting the high score: " + hs_get.error);
        else kokoScoreLista = hs_get.text;
        GUInaytaHighscore = true;
        naytaGUI = true;
    }
    /// <summary>
    /// Draws the whole list twice: first in black, offset by Screen.width / 340 as a shadow, then
    /// in white on top, e.g. a width of 1020 gives a 3 px offset.
    /// </summary>
    public void naytaHighscore()
    {
        // "\n"[0] is the newline char, so each line of the reply becomes one row.
        string[] lines = kokoScoreLista.Split("\n"[0]);
        GUILayout.BeginArea(new Rect(Screen.width / 340, Screen.width / 340 + Screen.height / 7, Screen.width, Screen.height / 1.169f));
        GUI.skin = bravaVanGUISkin;
        bravaVanGUISkin.box.fontSize = Screen.height / 19;
        forLoop = 0;
        while (forLoop < lines.Length)
        {
            bravaVanGUISkin.box.normal.textColor = Color.black;
            GUILayout.Box(lines[forLoop], GUILayout.Height(Screen.height / 16));
            forLoop++;
        }
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(0, Screen.height / 7, Screen.width, Screen.height / 1.169f));
        forLoop = 0;
        while (forLoop < lines.Length)
        {
            bravaVanGUISkin.box.normal.textColor = Color.white;
            // A top-ten place highlights its own row, e.g. place 3 colours row index 2.
            if (globalVariables.madeToTop10 == true && forLoop == varitaSija - 1) bravaVanGUISkin.box.normal.textColor = Color.yellow;
            // Outside the top ten, the fourth row (index 3) is highlighted instead.
            if (!globalVariables.madeToTop10 && !globalVariables.worldRecord && forLoop == 3 && varitaSija == 100) bravaVanGUISkin.box.normal.textColor = Color.yellow;
            GUILayout.Box(lines[forLoop], GUILayout.Height(Screen.height / 16));
            forLoop++;
        }
        GUILayout.EndArea();
    }
    /// <summary>
    /// Scores mode 1 in four stages: copy the 24 tap and beat times, sum and scale the gaps,
    /// animate the bars a step at a time, then store the local best and enable the buttons.
    /// </summary>
    public IEnumerator laskeTarkkuusScoreNow()
    {
        // Both buttons stay hidden until the animation finishes.
        TryAgainNappi.SetActive(false);
        ContinueNappi.SetActive(false);
        naytaGUI = true;
        // The per-tap times come from separate globals and are copied into arrays so the loops
        // below can index them.
        metroniminAjat[0] = globalVariables.metronomiAika0;
        metroniminAjat[1] = globalVariables.metronomiAika1;
        metroniminAjat[2] = globalVariables.metronomiAika2;
        metroniminAjat[3] = globalVariables.metronomiAika3;
        metroniminAjat[4] = globalVariables.metronomiAika4;
        metroniminAjat[5] = globalVariables.metronomiAika5;
        metroniminAjat[6] = globalVariables.metronomiAika6;
        metroniminAjat[7] = globalVariables.metronomiAika7;
        metroniminAjat[8] = globalVariables.metronomiAika8;
        metroniminAjat[9] = globalVariables.metronomiAika9;
        metroniminAjat[10] = globalVariables.metronomiAika10;
        metroniminAjat[11] = globalVariables.metronomiAika11;
        metroniminAjat[12] = globalVariables.metronomiAika12;
        metroniminAjat[13] = globalVariables.metronomiAika13;
        metroniminAjat[14] = globalVariables.metronomiAika14;
        metroniminAjat[15] = globalVariables.metronomiAika15;
        metroniminAjat[16] = globalVariables.metronomiAika16;
        metroniminAjat[17] = globalVariables.metronomiAika17;
        metroniminAjat[18] = globalVariables.metronomiAika18;
        metroniminAjat[19] = globalVariables.metronomiAika19;
        metroniminAjat[20] = globalVariables.metronomiAika20;
        metroniminAjat[21] = globalVariables.metronomiAika21;
        metroniminAjat[22] = globalVariables.metronomiAika22;
        metroniminAjat[23] = globalVariables.metronomiAika23;
        pelaajanAjat[0] = globalVariables.pelaajanAika0;
        pelaajanAjat[1] = globalVariables.pelaajanAika1;
        pelaajanAjat[2] = globalVariables.pelaajanAika2;
        pelaajanAjat[3] = globalVariables.pelaajanAika3;
        pelaajanAjat[4] = globalVariables.pelaajanAika4;
        pelaajanAjat[5] = globalVariables.pelaajanAika5;
        pelaajanAjat[6] = globalVariables.pelaajanAika6;
        pelaajanAjat[7] = globalVariables.pelaajanAika7;
        pelaajanAjat[8] = globalVariables.pelaajanAika8;
        pelaajanAjat[9] = globalVariables.pelaajanAika9;
        pelaajanAjat[10] = globalVariables.pelaajanAika10;
        pelaajanAjat[11] = globalVariables.pelaajanAika11;
        pelaajanAjat[12] = globalVariables.pelaajanAika12;
        pelaajanAjat[13] = globalVariables.pelaajanAika13;
        pelaajanAjat[14] = globalVariables.pelaajanAika14;
        pelaajanAjat[15] = globalVariables.pelaajanAika15;
        pelaajanAjat[16] = globalVariables.pelaajanAika16;
        pelaajanAjat[17] = globalVariables.pelaajanAika17;
        pelaajanAjat[18] = globalVariables.pelaajanAika18;
        pelaajanAjat[19] = globalVariables.pelaajanAika19;
        pelaajanAjat[20] = globalVariables.pelaajanAika20;
        pelaajanAjat[21] = globalVariables.pelaajanAika21;
        pelaajanAjat[22] = globalVariables.pelaajanAika22;
        pelaajanAjat[23] = globalVariables.pelaajanAika23;
        scoreAccuracyTrue = 0;
        scoreDifference = 0;
        forLoop = 0;
        // Each tap is compared with its beat plus viive, e.g. beat 1.0 s with a 0.5 s delay and a
        // tap at 1.45 s is 0.05 s early. The absolute gap is added to the total and the largest
        // gap is tracked.
        while (forLoop < 24)
        {
            if (pelaajanAjat[forLoop] < metroniminAjat[forLoop] + globalVariables.viive)
            {
                scoreAccuracyTrue += (metroniminAjat[forLoop] + globalVariables.viive) - pelaajanAjat[forLoop];
                if ((metroniminAjat[forLoop] + globalVariables.viive) - pelaajanAjat[forLoop] > scoreDifference) scoreDifference = (metroniminAjat[forLoop] + globalVariables.viive) - pelaajanAjat[forLoop];
            }
            if (pelaajanAjat[forLoop] > metroniminAjat[forLoop] + globalVariables.viive)
            {
                scoreAccuracyTrue += pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive);
                if (pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive) > scoreDifference) scoreDifference = pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive);
            }
            if (pelaajanAjat[forLoop] == metroniminAjat[forLoop] + globalVariables.viive) scoreAccuracyTrue += 0;
            forLoop++;
        }
        // Rounds the largest gap up to whole beats, e.g. 0.2 s at 0.638 s per beat gives 0.638,
        // and 0.7 s gives 1.277. Each bar then shows its gap as a fraction of that.
        suhde = Mathf.Ceil(scoreDifference / bpmInSeconds) * bpmInSeconds;
        forLoop = 0;
        while (forLoop < 24)
        {
            // Each tap fills one side only: early taps the upper bar, late taps the lower; a tap
            // that matches exactly takes neither branch, so its entries keep their earlier values.
            if (pelaajanAjat[forLoop] < metroniminAjat[forLoop] + globalVariables.viive)
            {
                vasenPalkkiPros[forLoop] = ((metroniminAjat[forLoop] + globalVariables.viive) - pelaajanAjat[forLoop]) / suhde;
                oikeaPalkkiPros[forLoop] = 0;
            }
            if (pelaajanAjat[forLoop] > metroniminAjat[forLoop] + globalVariables.viive)
            {
                oikeaPalkkiPros[forLoop] = (pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive)) / suhde;
                vasenPalkkiPros[forLoop] = 0;
            }
            forLoop++;
        }
        forLoop = 0;
        // Each bar grows by palkinSuhteellinen per step and the coroutine yields after every step,
        // so a full bar of 1.0 takes 42 steps. The wait is so short that this is about one step
        // per frame, and the sensei text names the direction of the bar being grown.
        while (forLoop < oikeaPalkkiPros.Length)
        {
            while (vasenPalkkiPros[forLoop] > vasenPalkkiProsA[forLoop])
            {
                vasenPalkkiProsA[forLoop] = vasenPalkkiProsA[forLoop] + palkinSuhteellinen;
                sensei = "Too fast!";
                yield return new WaitForSeconds(0.00002f);
            }
            while (oikeaPalkkiPros[forLoop] > oikeaPalkkiProsA[forLoop])
            {
                oikeaPalkkiProsA[forLoop] = oikeaPalkkiProsA[forLoop] + palkinSuhteellinen;
                sensei = "Too slow!";
                yield return new WaitForSeconds(0.00002f);
            }
            if (pelaajanAjat[forLoop] < metroniminAjat[forLoop] + globalVariables.viive) scoreAccuracy += ((metroniminAjat[forLoop] + globalVariables.viive) - pelaajanAjat[forLoop]) * pisteidenKerroin;
            if (pelaajanAjat[forLoop] > metroniminAjat[forLoop] + globalVariables.viive) scoreAccuracy += (pelaajanAjat[forLoop] - (metroniminAjat[forLoop] + globalVariables.viive)) * pisteidenKerroin;
            // Growing in fixed steps can overshoot the target, so the drawn value is clamped back
            // to it.
            if (vasenPalkkiProsA[forLoop] > vasenPalkkiPros[forLoop]) vasenPalkkiProsA[forLoop] = vasenPalkkiPros[forLoop];
            if (oikeaPalkkiProsA[forLoop] > oikeaPalkkiPros[forLoop]) oikeaPalkkiProsA[forLoop] = oikeaPalkkiPros[forLoop];
            forLoop++;
        }
        // The final score is the total gap in milliseconds, e.g. 0.25 s in total gives 250.
        scoreAccuracy = scoreAccuracyTrue * pisteidenKerroin;
        // The seconds total is what gets compared locally and submitted.
        scoreTime = scoreAccuracyTrue;
        sensei = string.Empty;
        Debug.Log("TALLENNA 24 LOKAALIT");
        parasAika = "BestTimeLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
        // In this mode a lower total is better, so only a strictly smaller value replaces the
        // stored best, the opposite of mode 2.
        if (PlayerPrefs.GetFloat(parasAika) == 0)
        {
            PlayerPrefs.SetFloat(parasAika, scoreTime);
            uusiEnnatys = true;
        }
        if (scoreTime < PlayerPrefs.GetFloat(parasAika))
        {
            uusiEnnatys = true;
            PlayerPrefs.SetFloat(parasAika, scoreTime);
        }
        // Scoring is done: Continue, Try Again and the name field become active.
        ContinueNappi.SetActive(true);
        naytaTryAgain = true;
        annaNimi = true;
    }
    /// <summary>
    /// Try Again path for mode 1: rechecks the local best, saves the name, posts the score, stores
    /// the returned id as the best id when this was a record, and then reloads the round without
    /// fetching the list.
    /// </summary>
    public IEnumerator ONLYtallennaPelaajanNimiJaScore24TAPS()
    {
        naytaGUI = false;
        parasAika = "BestTimeLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
        if (PlayerPrefs.GetFloat(parasAika) == 0)
        {
            PlayerPrefs.SetFloat(parasAika, scoreTime);
            uusiEnnatys = true;
        }
        if (scoreTime < PlayerPrefs.GetFloat(parasAika))
        {
            uusiEnnatys = true;
            PlayerPrefs.SetFloat(parasAika, scoreTime);
        }
        if (uusiEnnatys == true)
        {
            parasNimi = "BestNameLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
            parasId = "BestIdLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
            PlayerPrefs.SetString(parasNimi, stringToEdit);
        }
        PlayerPrefs.SetString("Player Name", stringToEdit);
        pelaajanNimi = stringToEdit;
        // Built the same way as in the other submit paths, so the hashed text matches the name,
        // score, tempo and mode in the URL.
        string hash = md5functions.Md5Sum(pelaajanNimi + scoreTime + globalVariables.gameTempo + globalVariables.gameMode + secretKey);
        string addscore_url = addScoreUrl + "name=" + WWW.EscapeURL(pelaajanNimi) + "&score=" + scoreTime + "&bpm=" + globalVariables.gameTempo + "&game_mode=" + globalVariables.gameMode + "&hash=" + hash + "&platform=3";
        WWW as_get = new WWW(addscore_url);
        yield return as_get;
        if (!string.IsNullOrEmpty(as_get.error)) print("There was an error posting the high score: " + as_get.error);
        else if (uusiEnnatys == true)
        {
            int id;
            // parasId is only set inside the record branch above, and this is likewise only
            // reached on a record.
            if (int.TryParse(as_get.text, out id)) PlayerPrefs.SetInt(parasId, id);
        }
        Application.LoadLevel("24taps");
    }
    /// <summary>
    /// Continue path for mode 1: posts the score, asks for its place, stores best name and id on a
    /// record, then fetches and shows the list. It follows the same order as ENDLESStallenna.
    /// </summary>
    public IEnumerator tallennaPelaajanNimiJaScore24TAPS()
    {
        int id = 0;
        naytaGUI = false;
        PlayerPrefs.SetString("Player Name", stringToEdit);
        pelaajanNimi = stringToEdit;
        string hash = md5functions.Md5Sum(pelaajanNimi + scoreTime + globalVariables.gameTempo + globalVariables.gameMode + secretKey);
        string addscore_url = addScoreUrl + "name=" + WWW.EscapeURL(pelaajanNimi) + "&score=" + scoreTime + "&bpm=" + globalVariables.gameTempo + "&game_mode=" + globalVariables.gameMode + "&hash=" + hash + "&platform=3";
        WWW as_get = new WWW(addscore_url);
        yield return as_get;
        if (!string.IsNullOrEmpty(as_get.error)) print("There was an error posting the high score: " + as_get.error);
        else
        {
            string highscore_url = highscoreUrl;
            if (int.TryParse(as_get.text, out id)) highscore_url = highscoreUrl + "id=" + id;
            else highscore_url = highscoreUrl;
            globalVariables.highscore_url = highscore_url;
        }
        globalVariables.madeToTop10 = false;
        globalVariables.worldRecord = false;
        // The local variable hides the field, so the field keeps its base URL. Ascending order is
        // used because a smaller deviation ranks higher in this mode.
        string getpositionUrl = this.getpositionUrl + "id=" + id + "&order=asc";
        gp_get = new WWW(getpositionUrl);
        yield return gp_get;
        if (!string.IsNullOrEmpty(gp_get.error)) print("There was an error getting the high score: " + gp_get.error);
        else
        {
            int.TryParse(gp_get.text, out int theInt);
            varitaSija = 100;
            if (theInt < 11 && theInt > 1)
            {
                globalVariables.madeToTop10 = true;
                // The place is also written to globalVariables for use outside this class.
                globalVariables.SijoitusListalla = theInt;
                varitaSija = theInt;
            }
            if (theInt == 1)
            {
                globalVariables.madeToTop10 = true;
                globalVariables.worldRecord = true;
                globalVariables.SijoitusListalla = theInt;
                varitaSija = theInt;
            }
        }
        if (uusiEnnatys == true)
        {
            parasNimi = "BestNameLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
            parasId = "BestIdLevelBPM" + globalVariables.gameTempo + "GAMEMODE" + globalVariables.gameMode;
            PlayerPrefs.SetString(parasNimi, pelaajanNimi);
            PlayerPrefs.SetInt(parasId, id);
        }
        kokoScoreLista = "Loading scores\n(Internet access required)";
        // Outside the top ten the list is loaded around the player's entry and filtered by mode;
        // inside it the list is filtered by tempo and mode, in ascending order.
        if (!globalVariables.madeToTop10) highscoreUrl = globalVariables.highscore_url + "&game_mode=" + globalVariables.gameMode + "&order=asc";
        if (globalVariables.madeToTop10 == true) highscoreUrl = highscoreUrl + "bpm=" + globalVariables.gameTempo + "&game_mode=" + globalVariables.gameMode + "&order=asc";
        hs_get = new WWW(highscoreUrl);
        yield return hs_get;
        if (!string.IsNullOrEmpty(hs_get.error)) print("There was an error getting the high score: " + hs_get.error);
        else kokoScoreLista = hs_get.text;
        // The list is shown only when tryAgain is false; otherwise the mode-selection scene is
        // loaded once the list request ends.
        if (!tryAgain)
        {
            GUInaytaHighscore = true;
            naytaGUI = true;
        }
        if (tryAgain == true) Application.LoadLevel("mode");
    }
}
