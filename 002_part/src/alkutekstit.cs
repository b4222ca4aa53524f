/*
 * Plays a timed intro, fading captions in and out, and then draws the main menu. Start hides the
 * hint canvas, sizes six GUIText captions from the screen width, makes them transparent and sets
 * four time marks at 1, 8, 14 and 20 seconds. Update moves the deltaAika clock toward the last
 * mark and fades each caption pair in and out against those marks. OnGUI shows the menu once the
 * intro is over or globalVariables.intro is false, and hides it after a mode button sets showHint.
 * The info and settings panels shut each other, and toimiikoKongit hides KONGIT while either one
 * is open.
 */
using UnityEngine;

public class alkutekstit : MonoBehaviour
{
	public GameObject hitTheKongCanvas;

	public Color menuColor;
	public Color hitTheKongColor;

	public GUISkin napitGUI;
	public GUISkin GUIskinMOT;

	public Texture infoNappi;
	public Texture settingsNappi;
	public Texture hsNappi;
	public Texture credits;

	public GUIText yourGuiText1;
	public GUIText yourGuiText1bw;
	public GUIText yourGuiText2;
	public GUIText yourGuiText2bw;
	public GUIText yourGuiText1_2;
	public GUIText yourGuiText1_2bw;

	/// <summary>
	/// Absolute Time.time marks set in Start, 1, 8, 14 and 20 seconds after the scene starts.
	/// </summary>
	public float nextText1;
	public float nextText2;
	public float nextText3;
	public float nextText4;

	/// <summary>
	/// Grows by 0.014 on every OnGUI call and is reset only in Start, so the buttons fade in at a
	/// rate tied to how many GUI events run.
	/// </summary>
	public float nappienAlpha;

	public bool infoOn;
	public bool settingsOn;

	public bool showHint;

	public GameObject KONGIT;

	/// <summary>
	/// Starts at Time.time and grows by Time.deltaTime only while below nextText4, so it follows
	/// the clock during the intro and then stays just past nextText4.
	/// </summary>
	public float deltaAika;

	void Start () {

	hitTheKongCanvas.SetActive(false);

	showHint = false;

	// Integer division of the width: at 1080 px the sizes are 49, 25 and 108.
	yourGuiText1.fontSize = Screen.width/22;
	yourGuiText1bw.fontSize = Screen.width/22;
	yourGuiText1_2.fontSize = Screen.width/42;
	yourGuiText1_2bw.fontSize = Screen.width/42;
	yourGuiText2.fontSize = Screen.width/10;
	yourGuiText2bw.fontSize = Screen.width/10;

	SetAlpha(yourGuiText1, 0);
	SetAlpha(yourGuiText1bw, 0);
	SetAlpha(yourGuiText2, 0);
	SetAlpha(yourGuiText2bw, 0);
	SetAlpha(yourGuiText1_2, 0);
	SetAlpha(yourGuiText1_2bw, 0);

	nextText1 = Time.time + 1;
	nextText2 = Time.time + 8;
	nextText3 = Time.time + 14;
	nextText4 = Time.time + 20;
	nappienAlpha = 0;

	deltaAika = Time.time;

	}

	/// <summary>
	/// Color is a struct, so the material colour is copied, its alpha changed and the copy written
	/// back.
	/// </summary>
	private void SetAlpha(GUIText text, float alpha)
	{
		Color textColor = text.material.color;
		textColor.a = alpha;
		text.material.color = textColor;
	}

	/// <summary>
	/// KONGIT is visible only when neither panel is open; each panel toggle in OnGUI calls this.
	/// </summary>
	void toimiikoKongit()
	{
		if(settingsOn == true || infoOn == true)
		KONGIT.SetActive(false);

		if(settingsOn == false && infoOn == false)
		KONGIT.SetActive(true);
	}

	void Update () {

	// Nothing shown here sets showHint back to false, so once set the canvas is re-activated every
	// frame.
	if(showHint == true)
	hitTheKongCanvas.SetActive(true);

	if(Input.GetKey("escape"))
		Application.Quit();

	if(deltaAika < nextText4)
	{
	deltaAika += Time.deltaTime * 1;
	// Fade-in adds 0.024 per frame while alpha is under 1.01, about 42 frames from zero; each
	// shadow copy follows its main caption's check.
	if(deltaAika > nextText1)
	{
		if(yourGuiText1.material.color.a < 1.01f)
		{
		SetAlpha(yourGuiText1, yourGuiText1.material.color.a + 0.024f);
		SetAlpha(yourGuiText1bw, yourGuiText1bw.material.color.a + 0.024f);
		}
		if(yourGuiText1_2.material.color.a < 1.01f)
		{
		SetAlpha(yourGuiText1_2, yourGuiText1_2.material.color.a + 0.024f);
		SetAlpha(yourGuiText1_2bw, yourGuiText1_2bw.material.color.a + 0.024f);
		}
	}
	// From 6 s this fade-out runs every frame alongside the fade-in above, so while both apply the
	// alpha drops by a net 0.02 per frame.
	if(deltaAika > (nextText2 - 2))
	{
		SetAlpha(yourGuiText1, yourGuiText1.material.color.a - 0.044f);
		SetAlpha(yourGuiText1bw, yourGuiText1bw.material.color.a - 0.044f);
		SetAlpha(yourGuiText1_2, yourGuiText1_2.material.color.a - 0.044f);
		SetAlpha(yourGuiText1_2bw, yourGuiText1_2bw.material.color.a - 0.044f);
	}
	  if(deltaAika > nextText2)
	  {
	  	if(yourGuiText2.material.color.a < 1.01f)
		{
		SetAlpha(yourGuiText2, yourGuiText2.material.color.a + 0.024f);
		SetAlpha(yourGuiText2bw, yourGuiText2bw.material.color.a + 0.024f);
		}
	  }

	// The second caption fades in from 8 s, and from 12 s it overlaps with this fade-out in the
	// same way.
	if(deltaAika > (nextText3 - 2))
	{
		SetAlpha(yourGuiText2, yourGuiText2.material.color.a - 0.044f);
		SetAlpha(yourGuiText2bw, yourGuiText2bw.material.color.a - 0.044f);
	}
	}

	// deltaAika stops just past nextText4, so this block runs on every later frame and lowers only
	// the two main captions.
	if(deltaAika > nextText4)
	{
		SetAlpha(yourGuiText1, yourGuiText1.material.color.a - 0.107f);
		SetAlpha(yourGuiText2, yourGuiText2.material.color.a - 0.007f);
	}

	}

	void OnGUI () {
	// The menu appears once the intro time has passed, or at once when globalVariables.intro is
	// false.
	if(Time.time > nextText4 || !globalVariables.intro)
	{
	if(showHint == false)
	{
	nappienAlpha += 0.014f;

	GUI.skin = GUIskinMOT;
	GUIskinMOT.button.fixedHeight = Screen.height/6.8f;
	Color guiColor = GUI.color;
	guiColor.a = nappienAlpha;
	GUI.color = guiColor;

	if (GUI.Button (new Rect (Screen.width - Screen.width/2.83f,0,Screen.width/7,Screen.height/7), infoNappi)) 
		{
		Debug.Log("Info");
		// Opening info always closes settings, and a second press closes both.
		if(infoOn == false)
		{
			settingsOn = false;
			infoOn = true;
		}
		else if(infoOn == true)
		{
			settingsOn = false;
			infoOn = false;
		}
		toimiikoKongit();

		}


	if (GUI.Button (new Rect (Screen.width - Screen.width/4.1f,0,Screen.width/7,Screen.height/7), hsNappi)) 
		{
		Application.LoadLevel("highscore");
		}

	if (GUI.Button (new Rect (Screen.width - Screen.width/7.4f,0,Screen.width/7,Screen.height/7), settingsNappi)) 
		{
		if(settingsOn == false)
		{
			settingsOn = true;
			infoOn = false;
		}
		else if(settingsOn == true)
		{
			settingsOn = false;
			infoOn = false;
		}
		toimiikoKongit();	
		}

	// The mode buttons show only when no panel is open; the labels are drawn first,
	// Screen.width/240 lower, as black text behind the white button text.
	if(infoOn == false && settingsOn == false)
	{


	GUI.skin = GUIskinMOT;
	GUIskinMOT.label.fontSize = Screen.height/10;
	GUIskinMOT.label.normal.textColor = Color.black;

	GUI.Label (new Rect (Screen.width/240, Screen.width/240 + Screen.height/1.2f, Screen.width/2, Screen.height/8), "Endless");
	GUI.Label (new Rect (Screen.width/240 + Screen.width/2, Screen.width/240 + Screen.height/1.2f, Screen.width/2, Screen.height/8), "24 taps");

	GUIskinMOT.button.fontSize = Screen.height/10;
	GUIskinMOT.button.normal.textColor = Color.white;

	// Both buttons only set showHint, which hides the whole menu on the next OnGUI call.
	if (GUI.Button (new Rect (0, Screen.height/1.2f, Screen.width/2, Screen.height/10), "Endless")) 
		{
		showHint = true;
		}

	if (GUI.Button (new Rect (Screen.width/2, Screen.height/1.2f, Screen.width/2, Screen.height/10), "24 taps")) 
		{
		showHint = true;
		}
	}

	if(infoOn == true)
	{
		GUI.DrawTexture(new Rect(0, Screen.height/6, Screen.width, Screen.height-Screen.height/6*2), credits, ScaleMode.ScaleToFit, true, 0);
	}

	if(settingsOn == true)
	{
		GUI.skin = napitGUI;
		napitGUI.button.normal.textColor = menuColor;
		napitGUI.button.fontSize = Screen.width/18;

		GUI.skin.button.normal.textColor = Color.white;

		// Mode 4 tells calibrateOS, when that scene starts, to force 24 bpm and show its
		// instruction screen.
		if (GUI.Button (new Rect (0,Screen.height/4.64f,Screen.width/1.8f,Screen.height/7.9f), "Calibrate device")) 
		{
			globalVariables.gameMode = 4;
			Application.LoadLevel("calibrate");
		}

		if (GUI.Button (new Rect (0,Screen.height/2.84f,Screen.width/1.8f,Screen.height/7.9f), "Watch intro")) 
		{
		Application.LoadLevel("gardenLite");
		}

		if (GUI.Button (new Rect (0,Screen.height/2.042f,Screen.width/1.8f,Screen.height/7.9f), "Quit game")) {
		Application.Quit();
		}
	}

	}
	}
	}
}
