/*
 * Runs the mode screen, where the player sees the chosen game mode and picks a tempo before
 * playing. Start loads the unlock stage, tempo and mode from PlayerPrefs into globalVariables.
 * FixedUpdate slides the mode title in from the left, then the subtitle from the right, then fades
 * in the rest, and OnGUI redraws everything each GUI call, gated by those animation values. The
 * stage in globalVariables.unlocked goes from 1 to 2 on Play, 2 to 3 when any preset is picked, 3
 * to 4 on Play, and 4 to 5 once the tempo differs from its value at Start, and each stage shows
 * different buttons, slider and labels. Main Menu and Play write the stage and tempo back to
 * PlayerPrefs before loading another scene.
 */
using UnityEngine; 
using UnityEngine.UI;
using System;
using System.Xml.XPath;

[System.Serializable]

public class mode : MonoBehaviour {


public Texture2D fog;	
    //osa gui:saa
    public GUISkin modeGUISkin;	
    public GUISkin tempoGUISkin;	
    public GUISkin tempoGUISkinFontII;
    public GUISkin napitGUI;
    public GUISkin napitGUIlocked;
	
	
		
		
    public Texture aTexture;
    public Texture nuoli;
    //juoksumatto sliderille
    //horinzontal slider
    public float sliderValue;
    //tahan max tempon voi kayttajan rajata (max tempo)
    public float maxSliderValue=224;

    public string tempoTaso;
   
    /// <summary>
    /// Vertical offset added to half the screen height to place the OK button and the black bar;
    /// OnGUI sets it to half the screen width, so a 1080-wide screen puts them 540 pixels below the
    /// middle.
    /// </summary>
    public float palkkienKorkeusGrafiikassa;
    public Texture2D mustaNelio;

    public  int moodi=0;
    public  string gameModeString;

    public int BPMvalue;
    /// <summary>
    /// Cleared when Play is pressed; OnGUI draws nothing unless both this and naytaGUIall are true.
    /// </summary>
    public bool naytaGUI=false;

	
   /// <summary>
   /// Filled at Start only when the stage is 4; OnGUI compares the current tempo with it to move
   /// the stage to 5.
   /// </summary>
   public int tempoOliStartissa;
   /// <summary>
   /// Horizontal offset of the mode title; starts one screen width to the left and FixedUpdate
   /// raises it to 0.
   /// </summary>
   public float animoiX;
   /// <summary>
   /// Horizontal offset of the subtitle; starts one screen width to the right and FixedUpdate
   /// lowers it to 0 only after animoiX has reached 0.
   /// </summary>
   public float animoiXII;
   /// <summary>
   /// Set by FixedUpdate once both slides are done; until then OnGUI draws only the title and
   /// subtitle.
   /// </summary>
   public bool naytaGUIrestOfIt;
   /// <summary>
   /// Opacity from 0 to 1 applied to the tempo label and buttons so they fade in after the slides.
   /// </summary>
   public float AlphaArvo;
  

    /// <summary>
    /// Scratch values for FixedUpdate's per-step movement.
    /// </summary>
    public float tempX = 0;
    public float tempTime = 0;
    public bool naytaGUIall;
 


  /// <summary>
  /// Reads saved progress into globalVariables and resets the animation so the screen slides in
  /// afresh each time the scene loads.
  /// </summary>
  public virtual void Start() 
{

	naytaGUI = false;
	
	
	// Marks the intro as seen both in PlayerPrefs and in the shared flag.
	PlayerPrefs.SetInt("Intro",1);
	globalVariables.intro = false;
	
	
    globalVariables.unlocked = PlayerPrefs.GetInt("Unlocked");
    globalVariables.gameTempo = PlayerPrefs.GetInt("Game Tempo");
	
	// A missing "Unlocked" key reads back as 0, so a first run starts at stage 1.
	if( globalVariables.unlocked == 0)
		globalVariables.unlocked = 1;
	
Debug.Log("globalVariables.unlocked = " + globalVariables.unlocked );
	
	
	// Stage 1 allows only the Slow tempo, so the saved tempo is replaced by 65.
	if(globalVariables.unlocked == 1)
		globalVariables.gameTempo = 65;
	
	// Remembered so OnGUI can tell when the player has moved the slider to another tempo at stage
	// 4.
	if(globalVariables.unlocked == 4)
		tempoOliStartissa = globalVariables.gameTempo;
	
    globalVariables.gameMode = PlayerPrefs.GetInt("Game Mode");
   
Debug.Log("globalVariables.gameMode = " + globalVariables.gameMode );
  
    moodi = 0;
    sliderValue = globalVariables.gameTempo;    // we have to match the initial value of the slider on the very same spot every time we start the game


    BPMvalue = globalVariables.gameTempo;
    
    tempoTasonKuvaus();
    maxSliderValue = 224;
	
	
   	// Title starts fully off screen to the left and subtitle fully off screen to the right.
   	animoiX = Screen.width*-1;
	animoiXII = Screen.width;

	AlphaArvo = 0;
	naytaGUIrestOfIt = false;
	naytaGUI = true;

	naytaGUIall = true;
	
}
	
/// <summary>
/// Moves each offset toward 0 at 2400 pixels per second, title first, then subtitle, then raises
/// AlphaArvo over about one second. Inside FixedUpdate Time.deltaTime is the fixed step, so with
/// 0.02 seconds each step moves 48 pixels and a 1080-wide title arrives after 23 steps.
/// </summary>
public virtual void FixedUpdate() {
if(animoiX>=0){
  animoiX=0;

  if(animoiXII>0)
  {
  tempTime = (Time.deltaTime*2400);
  tempX = animoiXII - tempTime;
  // Clamps at 0 instead of overshooting, so the subtitle lands exactly on its final spot.
  if(tempX> 0)
  {
    animoiXII-= tempTime;
    Debug.Log(animoiXII);
  }else
  {
    animoiXII=0;    
  }
 
  }else
  {
    // Reached only on a step after the subtitle is already at 0, so the rest of the screen starts
    // to show one step after the slides end.
    animoiXII=0;

     // darkness fading animations, opacity kind of thing
    naytaGUIrestOfIt = true;

    // With a 0.02 step AlphaArvo gains 0.02 per step and is clamped to 1 after 50 steps.
    if(AlphaArvo < 1)
    {
    AlphaArvo+=(Time.deltaTime*1);
       
    }else
    {
      AlphaArvo =1;
    }

    }

}else
{
  
  tempTime = (Time.deltaTime*2400);
  tempX = animoiX + tempTime;
  // The exact 0 set by the clamp is what moves the next step into the subtitle branch.
  if(tempX < 0)
  {
    animoiX+= tempTime;
  }else
  {
    animoiX=0;
  }

}

}
	
	
    /// <summary>
    /// Draws the whole screen on each GUI call; title and subtitle follow animoiX and animoiXII,
    /// and everything below waits for naytaGUIrestOfIt.
    /// </summary>
    public virtual void OnGUI() {
     


    if(naytaGUIall == true && naytaGUI == true)
    { 
    GUI.skin = tempoGUISkin;

    // Each text is drawn twice, first in black shifted Screen.width/240 right and down as a
    // shadow, then in white at its real place, switching the shared skin colour between the calls.
    if(globalVariables.gameMode == 2 && naytaGUIall == true)
    {

        //debug shadow
        tempoGUISkin.box.fontSize= (int)(Screen.height/6.9f);
        // Font sizes follow screen height: on a 1920-tall screen the title is 278 and the subtitle
        // 107.
        tempoGUISkin.box.normal.textColor = Color.black;

        GUI.Box ( new Rect ( animoiX+ (Screen.width/240),(Screen.width/240)+(Screen.height/92),Screen.width, Screen.height/5), "Endless" );
        tempoGUISkin.box.normal.textColor = Color.white;


    GUI.Box ( new Rect ( animoiX+0, (Screen.height/92), Screen.width, Screen.height/5), "Endless" );
        

        //debug shadow
        tempoGUISkin.box.fontSize= (int)(Screen.height/17.9f);
        tempoGUISkin.box.normal.textColor = Color.black;
        

        GUI.Box ( new Rect ( animoiXII+ (Screen.width/240), Screen.width/240 + (Screen.height/6.29f),Screen.width, Screen.height/5), "Keep time as long as you can!" );
        tempoGUISkin.box.normal.textColor = Color.white;
        
    GUI.Box ( new Rect ( animoiXII,(Screen.height/6.29f),Screen.width, Screen.height/5), "Keep time as long as you can!" );
    }

    // Same layout as the endless mode with the 24-tap text; any other gameMode draws no title.
    if(globalVariables.gameMode == 1 && naytaGUIall == true)
    { 


        //debug shadow
        tempoGUISkin.box.fontSize= (int)(Screen.height/6.9f);
        tempoGUISkin.box.normal.textColor = Color.black;

        GUI.Box ( new Rect ( animoiX+ (Screen.width/240),(Screen.width/240)+(Screen.height/92),Screen.width, Screen.height/5), "24 taps" );
        tempoGUISkin.box.normal.textColor = Color.white;


    GUI.Box ( new Rect ( animoiX, (Screen.height/92), Screen.width, Screen.height/5), "24 taps" );
        

        //debug shadow
        tempoGUISkin.box.fontSize= (int)(Screen.height/17.9f);
        tempoGUISkin.box.normal.textColor = Color.black;
        

        GUI.Box ( new Rect ( animoiXII+ (Screen.width/240), Screen.width/240 + (Screen.height/6.29f),Screen.width, Screen.height/5), "Tap 24 times as accurately as you can!" );
        tempoGUISkin.box.normal.textColor = Color.white;
        
    GUI.Box ( new Rect ( animoiXII,(Screen.height/6.29f),Screen.width, Screen.height/5), "Tap 24 times as accurately as you can!" );
    }


    if(naytaGUIrestOfIt == true)
    { 



    // Stage 4 becomes 5 as soon as the tempo differs from its value at Start, which hides the
    // arrow and the "All tempos available!" text and shows the tempo label instead.
    if(globalVariables.unlocked == 4 && tempoOliStartissa != globalVariables.gameTempo)
        globalVariables.unlocked = 5;

    palkkienKorkeusGrafiikassa = Screen.width*0.5f;
    GUI.skin = tempoGUISkin;
    // Slider and thumb sizes use integer division of the screen height, so a 1920-tall screen
    // gives a 137-pixel slider.
    tempoGUISkin.horizontalSlider.fixedHeight = Screen.height/14;
    tempoGUISkin.horizontalSliderThumb.fixedHeight =  Screen.height/14;
    tempoGUISkin.horizontalSliderThumb.fixedWidth =  Screen.height/32;

    tempoGUISkin.box.fontSize=(Screen.width/9);
    	


    // Activate the horizontal slider
	if(globalVariables.unlocked==4 || globalVariables.unlocked==5 && naytaGUIall == true)
	{
    	freeTempo(); 
    }

   
    GUI.skin = tempoGUISkinFontII;
    tempoGUISkinFontII.box.fontSize=(Screen.width/18);

    
	if(globalVariables.unlocked == 2 && naytaGUIall == true)
	{
        //debug shadow
        tempoGUISkinFontII.box.normal.textColor = Color.black;
        GUI.Box ( new Rect ( (Screen.width/240), Screen.width/240+(Screen.height/1.77f),Screen.width, Screen.height/3), "New tempos unlocked!" );
        tempoGUISkinFontII.box.normal.textColor = Color.yellow;
        GUI.Box ( new Rect ( 0, Screen.height/1.77f,Screen.width, Screen.height/3), "New tempos unlocked!" );
    }

    if(globalVariables.unlocked == 4 && naytaGUIall == true)
    {
        //debug shadow
        tempoGUISkinFontII.box.normal.textColor = Color.black;
        GUI.Box ( new Rect ( (Screen.width/240), Screen.width/240+(Screen.height/1.77f),Screen.width, Screen.height/3), "All tempos available!" );
        tempoGUISkinFontII.box.normal.textColor = Color.yellow;
        GUI.Box ( new Rect ( 0, Screen.height/1.77f,Screen.width, Screen.height/3), "All tempos available!" );
    }
 
 // Stages 1, 3 and 5 show the current tempo instead of an unlock message; shadow and white text
 // both take AlphaArvo so they fade in together.
 if(globalVariables.unlocked == 1 || globalVariables.unlocked == 3 || globalVariables.unlocked == 5 && naytaGUIall == true)
 {

        //debug shadow
        tempoGUISkinFontII.box.normal.textColor = Color.black;
       
        // Keeps the colour just set and replaces only its alpha.
        tempoGUISkinFontII.box.normal.textColor = new Color(tempoGUISkinFontII.box.normal.textColor.r,tempoGUISkinFontII.box.normal.textColor.g,tempoGUISkinFontII.box.normal.textColor.b,AlphaArvo);
        GUI.Box ( new Rect ( (Screen.width/240),Screen.width/240+(Screen.height/1.77f),Screen.width, Screen.height/3), "Tempo " + globalVariables.gameTempo + " BPM" );
        tempoGUISkinFontII.box.normal.textColor = Color.white;
 
        tempoGUISkinFontII.box.normal.textColor = new Color(tempoGUISkinFontII.box.normal.textColor.r,tempoGUISkinFontII.box.normal.textColor.g,tempoGUISkinFontII.box.normal.textColor.b,AlphaArvo);
        GUI.Box ( new Rect ( 0, Screen.height/1.77f,Screen.width, Screen.height/3), "Tempo " + globalVariables.gameTempo + " BPM" );
        
    }


	GUI.skin = tempoGUISkin;		

    tempoGUISkin.button.fontSize=(Screen.width/4);	
	
	
    	
    tempoGUISkin.button.normal.textColor = new Color(tempoGUISkin.button.normal.textColor.r,tempoGUISkin.button.normal.textColor.g,tempoGUISkin.button.normal.textColor.b,AlphaArvo);
	
	// The OK button and the thin black bar share the same top edge; the bar is one percent of the
	// screen width tall, 10.8 pixels on a 1080-wide screen. A click loads the scene named "mode".
	if (GUI.Button(new Rect( 0, Screen.height/2-(((Screen.width/2)*0.02f)/2)+palkkienKorkeusGrafiikassa, Screen.width, Screen.height/4.5f), "OK"))
		Application.LoadLevel("mode");
	

        GUI.DrawTexture(new Rect( 0, Screen.height/2-(((Screen.width/2)*0.02f)/2)+palkkienKorkeusGrafiikassa, Screen.width, ((Screen.width/2)*0.02f)), mustaNelio);


    // Stage 1 shows the four presets with only Slow in the active style, and napitLukossa pins the
    // tempo to 65 on every call.
    if(globalVariables.unlocked == 1 && naytaGUIall == true)
    napitLukossa();

    // Stages 2 and 4 add an arrow texture beside the controls.
    if(globalVariables.unlocked == 2 && naytaGUIall == true)
    {
        napit(); 
        napitUnlockedArrow();
    
    }


    if(globalVariables.unlocked == 4 && naytaGUIall == true)
    {
        napit(); 
        napitUnlockedArrowII();

    }

	
	// Stages 3 to 5 get the preset buttons without an arrow.
	if(globalVariables.unlocked == 3 || globalVariables.unlocked == 4 || globalVariables.unlocked == 5 && naytaGUIall == true)
      napit(); 

	
	
		
	GUI.skin = napitGUI;

    napitGUI.button.normal.textColor = new Color(napitGUI.button.normal.textColor.r,napitGUI.button.normal.textColor.g,napitGUI.button.normal.textColor.b,AlphaArvo);
		// Saves progress and goes to the garden menu.
		if (GUI.Button(new Rect( 0, Screen.height/1.2f, Screen.width/2.8f, Screen.height/7.1f), "Main Menu")) 
		{
			tallennaTiedotLokaalistiGarden();
		}
		
    napitGUI.button.normal.textColor = new Color(napitGUI.button.normal.textColor.r,napitGUI.button.normal.textColor.g,napitGUI.button.normal.textColor.b,AlphaArvo);
		// Saves progress, advances the stage where needed and starts the tutorials scene.
		if(GUI.Button(new Rect(Screen.width-Screen.width/2.8f, Screen.height/1.2f, Screen.width/2.8f, Screen.height/7.1f), "Play")) 
		{
			tallennaTiedotLokaalistiGame();
		}

	
	}
    }

    	}


    /// <summary>
    /// Saves the stage and tempo unchanged, then loads the gardenMenu scene.
    /// </summary>
    public virtual void tallennaTiedotLokaalistiGarden()
    {

        PlayerPrefs.SetInt("Unlocked", globalVariables.unlocked);
        PlayerPrefs.SetInt("Game Tempo", globalVariables.gameTempo);


        Application.LoadLevel("gardenMenu");


    }
	
	    /// <summary>
	    /// Hides the GUI, saves progress, advances stage 1 to 2 and 3 to 4, and loads the tutorials
	    /// scene; stage 2 stays 2 until a preset is picked.
	    /// </summary>
	    public virtual void tallennaTiedotLokaalistiGame()
    {
	
		naytaGUI = false;
	

            PlayerPrefs.SetInt("Unlocked", globalVariables.unlocked);
            PlayerPrefs.SetInt("Game Tempo", globalVariables.gameTempo);

            // The key is written again here so the advanced stage, not the one saved above, is
            // what persists.
            if (globalVariables.unlocked == 1)
            {
                PlayerPrefs.SetInt("Unlocked", 2);
                globalVariables.unlocked = 2;

            }

            if (globalVariables.unlocked == 3)
            {
                PlayerPrefs.SetInt("Unlocked", 4);
                globalVariables.unlocked = 4;
            }

	
		Application.LoadLevel("tutorials");
	
	}


public virtual void napitUnlockedArrow()
{
    // Square arrow Screen.width/6.8 wide at the left edge, shown at stage 2 beside the presets.
    GUI.DrawTexture(new Rect( 0, Screen.height/2.164f, Screen.width/6.8f, Screen.width/6.8f), nuoli, ScaleMode.StretchToFill, true, 0);


}

public virtual void napitUnlockedArrowII()
{
	
    // Same arrow near the middle just above the slider area, shown only at stage 4 when the slider
    // first appears.
    GUI.DrawTexture(new Rect( (Screen.width/2.44f), Screen.height/1.465f, Screen.width/6.8f, (Screen.width/6.8f)), nuoli, ScaleMode.StretchToFill, true, 0);

}


    // Uses up the horizontal slider item in tempo
    public virtual void freeTempo()
    {


        // The area keeps a margin of six Screen.width/240 units on each side; a 1080-wide screen
        // gives 24 pixels.
        GUILayout.BeginArea( new Rect( Screen.width/240*6, Screen.height/1.44f, Screen.width-(Screen.width/240*6)*2  , Screen.height/2));

        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical();

        // The tempo is read from sliderValue before the slider is drawn, so a drag reaches
        // gameTempo on the next GUI call; rounding turns 65.6 into 66.
        BPMvalue = (int)Mathf.Round(sliderValue);
        globalVariables.gameTempo = (int)Mathf.Round(sliderValue);
        tempoTasonKuvaus();



        // Range runs from 14 to maxSliderValue, which Start sets to 224.
        sliderValue = GUILayout.HorizontalSlider(sliderValue, 14, maxSliderValue);
        
        // Close both layers of vertical and horizontal GUI layouts
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
       
        GUILayout.EndArea();
        
    }

    /// <summary>
    /// Stage 1 layout: Very Slow, Moderately and Fast use the locked skin and their clicks are
    /// ignored, Slow uses the normal skin, and the tempo is set to 65 on every call whatever is
    /// clicked.
    /// </summary>
    public virtual void napitLukossa()
    {

	GUI.skin = napitGUIlocked;
	napitGUIlocked.button.fontSize = (Screen.width/17);	
    GUI.Button(new Rect(Screen.width/38, Screen.height/3.9f, Screen.width/2.6f, Screen.height/7.9f), "Very Slow");
    GUI.Button(new Rect((Screen.width-Screen.width/38)-Screen.width/2.6f, Screen.height/3.9f, Screen.width/2.6f, Screen.height/7.9f), "Moderately");
		

	GUI.skin = napitGUI;
    napitGUI.button.fontSize = (Screen.width/17);	
    GUI.Button(new Rect(Screen.width/38, Screen.height/2.54f, Screen.width/2.6f, Screen.height/7.9f), "Slow");
	sliderValue = 65; 
	globalVariables.gameTempo = (int)sliderValue; 

	GUI.skin = napitGUIlocked;
	napitGUIlocked.button.fontSize = (Screen.width/17);	
    GUI.Button(new Rect((Screen.width-Screen.width/38)-Screen.width/2.6f, Screen.height/2.54f, Screen.width/2.6f, Screen.height/7.9f), "Fast");


	// Restores the normal skin so later buttons in OnGUI are not drawn locked.
	GUI.skin = napitGUI;
	
		
	}




    /// <summary>
    /// Four presets in a two by two grid, left ones Screen.width/38 from the left edge and right
    /// ones the same distance from the right edge. Each click sets sliderValue and gameTempo
    /// together to 40, 100, 65 or 160 and moves stage 2 to 3; other stages keep their value.
    /// </summary>
    public virtual void napit()
    {
        GUI.skin = napitGUI;
        napitGUI.button.fontSize = (Screen.width / 17);
        // Alpha is reapplied before each button so every label fades with AlphaArvo.
        napitGUI.button.normal.textColor = new Color(napitGUI.button.normal.textColor.r, napitGUI.button.normal.textColor.g, napitGUI.button.normal.textColor.b, AlphaArvo);
        if (GUI.Button(new Rect(Screen.width / 38, Screen.height / 3.9f, Screen.width / 2.8f, Screen.height / 7.9f), "Very slow"))
        {
            sliderValue = 40;
            globalVariables.gameTempo = (int)sliderValue;
            if (globalVariables.unlocked == 2)
                globalVariables.unlocked = 3;
        }

        napitGUI.button.normal.textColor = new Color(napitGUI.button.normal.textColor.r, napitGUI.button.normal.textColor.g, napitGUI.button.normal.textColor.b, AlphaArvo);
        if (GUI.Button(new Rect((Screen.width - Screen.width / 38) - Screen.width / 2.6f, Screen.height / 3.9f, Screen.width / 2.6f, Screen.height / 7.9f), "Moderately"))
        {
            sliderValue = 100;
            globalVariables.gameTempo = (int)sliderValue;

           if(globalVariables.unlocked == 2)
            globalVariables.unlocked = 3;

        }

        napitGUI.button.normal.textColor = new Color(napitGUI.button.normal.textColor.r, napitGUI.button.normal.textColor.g, napitGUI.button.normal.textColor.b, AlphaArvo);
        if (GUI.Button(new Rect(Screen.width / 38, Screen.height / 2.54f, Screen.width / 2.8f, Screen.height / 7.9f), "Slow"))
        {
            sliderValue = 65;
            globalVariables.gameTempo = (int)sliderValue;

            if (globalVariables.unlocked == 2)
                globalVariables.unlocked = 3;

        }


        napitGUI.button.normal.textColor = new Color(napitGUI.button.normal.textColor.r, napitGUI.button.normal.textColor.g, napitGUI.button.normal.textColor.b, AlphaArvo);
        if (GUI.Button(new Rect((Screen.width - Screen.width / 38) - Screen.width / 2.6f, Screen.height / 2.54f, Screen.width / 2.6f, Screen.height / 7.9f), "Fast"))
        {
            sliderValue = 160;
            globalVariables.gameTempo = (int)sliderValue;
            
            if (globalVariables.unlocked == 2)
                globalVariables.unlocked = 3;

        }



    }

    /// <summary>
    /// Maps BPMvalue to a tempo description in tempoTaso through disjoint ranges: 40 gives Largo,
    /// 65 Larghetto, 100 Andante, 160 Allegro, and the slider maximum 224 Prestissimo. Values below
    /// 0 or above 250 match no range and leave the previous text in place.
    /// </summary>
    public virtual void tempoTasonKuvaus()
    {

        if (BPMvalue >=0 && BPMvalue <=39)
        {
            tempoTaso = "";
        }

        if (BPMvalue >=40 && BPMvalue <=60)
        {
            tempoTaso = "(Largo)";
        }

        if (BPMvalue >=61 && BPMvalue <=66)
        {
            tempoTaso = "A little faster\nthan largo\n(Larghetto)";
        }

        if (BPMvalue >=67 && BPMvalue <=76)
        {
            tempoTaso = "Slowly\n(Adagio)";
        }

        if (BPMvalue >=77 && BPMvalue <=108)
        {
            tempoTaso = "A little faster\nthan adagio\nwalking pace\n(Andante)";
        }

        if (BPMvalue >=109 && BPMvalue <=120)
        {
            tempoTaso = "Moderately\n(Moderato)";
        }

        if (BPMvalue >=121 && BPMvalue <=176)
        {
            tempoTaso = "Quickly or briskly\n(Allegro)";
        }

        if (BPMvalue >=177 && BPMvalue <=210)
        {
            tempoTaso = "Fast\n(Presto)";
        }

        if (BPMvalue >=211 && BPMvalue <=250)
        {
            tempoTaso = "Very fast\n(Prestissimo)";
        }


    }

	
}
