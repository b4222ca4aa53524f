/// <summary>
/// Values shared between the scenes; static fields live on across scene loads.
/// </summary>
public class globalVariables {

	public static bool intro = true; // the intro plays once, mode turns it off
	public static int unlocked = 1; // stage 1: only the Slow preset
	public static int gameMode; //Game Modes 1 = Game 1 - 24 Taps 2 = Endless, 3-5 = calibrate
	public static int gameTempo;
	public static float viive = 0.5f; // delay to the metronome
	public static float scoreTime;
	public static string pelaajanNimi = "";

	public static string highscore_url = "";
	public static bool madeToTop10;
	public static bool worldRecord;
	public static int SijoitusListalla;

	public static float metronomiAika0, metronomiAika1, metronomiAika2, metronomiAika3, metronomiAika4, metronomiAika5, metronomiAika6, metronomiAika7;
	public static float metronomiAika8, metronomiAika9, metronomiAika10, metronomiAika11, metronomiAika12, metronomiAika13, metronomiAika14, metronomiAika15;
	public static float metronomiAika16, metronomiAika17, metronomiAika18, metronomiAika19, metronomiAika20, metronomiAika21, metronomiAika22, metronomiAika23;

	public static float pelaajanAika0, pelaajanAika1, pelaajanAika2, pelaajanAika3, pelaajanAika4, pelaajanAika5, pelaajanAika6, pelaajanAika7;
	public static float pelaajanAika8, pelaajanAika9, pelaajanAika10, pelaajanAika11, pelaajanAika12, pelaajanAika13, pelaajanAika14, pelaajanAika15;
	public static float pelaajanAika16, pelaajanAika17, pelaajanAika18, pelaajanAika19, pelaajanAika20, pelaajanAika21, pelaajanAika22, pelaajanAika23;
}
