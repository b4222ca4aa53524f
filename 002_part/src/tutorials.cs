/*
 * Shows an instruction screen over a full-screen fog texture, with text picked by
 * globalVariables.gameMode 1 or 2, plus buttons to return to the mode scene or continue into that
 * mode's game scene; Escape also returns to mode.
 */
using UnityEngine;

[System.Serializable]
public class tutorials : MonoBehaviour
{
    public GUISkin bravaVanGUISkin;
    public GUISkin napitGUI;
    public Texture2D fog;
    public bool naytaGUI;


	// Use this for initialization
	void Start () {
	naytaGUI = true;	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKey (KeyCode.Escape))
			Application.LoadLevel ("mode");
	}

	void OnGUI ()
	{
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fog, ScaleMode.StretchToFill, true, 0);
		
		if (naytaGUI) {
			GUI.skin = bravaVanGUISkin;
			// Font size follows screen height: a 1120-pixel-tall screen gives 100.
			bravaVanGUISkin.box.fontSize = (int)(Screen.height / 11.2f);
			
			if (globalVariables.gameMode == 1) {
				bravaVanGUISkin.box.normal.textColor = Color.black;
				// The black copy is offset right and down by width/240 before the white copy is
				// drawn at the same height, giving a drop shadow.
				GUI.Box(new Rect(Screen.width / 240,(Screen.height / 4.4f) +( Screen.width/240), Screen.width, Screen.height),"After the count to eight\ntap 24 times\nas accurately as you can.");
				bravaVanGUISkin.box.normal.textColor = Color.white;
				GUI.Box(new Rect(0,Screen.height / 4.4f, Screen.width, Screen.height),"After the count to eight\ntap 24 times\nas accurately as you can.");
			}
			if (globalVariables.gameMode == 2) {
				bravaVanGUISkin.box.normal.textColor = Color.black;
				GUI.Box(new Rect(Screen.width / 240,(Screen.height / 4.4f) +( Screen.width/240), Screen.width, Screen.height),"After the count to eight\ntap in time\nas long as you can.");
				bravaVanGUISkin.box.normal.textColor = Color.white;
				GUI.Box(new Rect(0,Screen.height / 4.4f, Screen.width, Screen.height),"After the count to eight\ntap in time\nas long as you can.");
			
			}
			GUI.skin = napitGUI;
			if (GUI.Button(new Rect(0,Screen.height / 1.2f, Screen.width/2.8f, (Screen.height/7.1f)),"Game Mode"))
				Application.LoadLevel("mode");
			// Right-aligned: x is screen width minus the button's own width.
			if (GUI.Button(new Rect(Screen.width - Screen.width/2.54f,Screen.height / 1.2f, Screen.width/2.54f, (Screen.height/7.1f)),"Continue")){
				// For any other gameMode, Continue only hides the text and buttons, leaving the
				// fog.
				naytaGUI = false;
				if (globalVariables.gameMode == 1)
				Application.LoadLevel("24taps");
				if (globalVariables.gameMode == 2)
				Application.LoadLevel("endless");
			}
		}
	}
}
