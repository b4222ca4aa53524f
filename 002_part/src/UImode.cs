/*
 * Drives the tempo selection screen. Each frame the slider value becomes the shared game tempo and
 * its label, and the preset buttons move the slider. Play or Escape saves the tempo and the unlock
 * counter to PlayerPrefs before loading another scene. The unlock counter in globalVariables is
 * advanced in steps, both by the preset buttons and by Play.
 */
using UnityEngine;
using UnityEngine.UI;

public class UImode : MonoBehaviour {

    public GameObject tempoBPM, sliderValue, peliMoodiOtsikko, alaotsikko, sliderGameObject, VerySlowButton, ModeratelyButton, FastButton, nuoliI, nuoliII, newTemposUnlocked, allTemposAvailable;

	public void Update ()
    {
        TempoBPM ();

        if(Input.GetKey(KeyCode.Escape)){
            MainMenu();
		} // return to previous level
    }

    public void Play ()
    {
        // save settings - Unity Prefs to remember current settings for next time:
        PlayerPrefs.SetInt("Unlocked", globalVariables.unlocked);
        PlayerPrefs.SetInt("Game Tempo", globalVariables.gameTempo);

        // The checks run in the order 4, then 1, then 3, so each call advances the counter by at
        // most one step: 1 becomes 2, 3 becomes 4 and 4 becomes 5. A 3 that reaches 4 here has
        // already passed the first check, so it does not go on to 5. Each branch rewrites the
        // saved value.
        if (globalVariables.unlocked == 4){
            PlayerPrefs.SetInt("Unlocked", 5);
            globalVariables.unlocked = 5;
        }


        if (globalVariables.unlocked == 1) {
            PlayerPrefs.SetInt("Unlocked", 2);
            globalVariables.unlocked = 2;
        }

        if (globalVariables.unlocked == 3) {
            PlayerPrefs.SetInt("Unlocked", 4);
            globalVariables.unlocked = 4;
        }

		Application.LoadLevel("tutorials");
	}

    public void MainMenu ()
    {
        // save settings - Unity Prefs to remember current settings for next time:
        PlayerPrefs.SetInt("Unlocked", globalVariables.unlocked);
        PlayerPrefs.SetInt("Game Tempo", globalVariables.gameTempo);

        Application.LoadLevel("gardenLiteII");
    }

	public void TempoBPM ()
    {
        Slider sliderVal = (Slider) sliderValue.GetComponent(typeof(Slider));
        // The cast truncates the float slider value, so 99.7 becomes 99. A value set by a preset
        // button comes back through here on the next frame, already clamped to the slider's range.
        globalVariables.gameTempo = (int) (sliderVal.value);

        Text txt = (Text) tempoBPM.GetComponent(typeof(Text));
        txt.text = "Tempo " + globalVariables.gameTempo + " BPM";
	}

    public void SetTempoVerySlow ()
    {
        // Choosing this preset moves the counter from 2 to 3, as the moderate and fast presets do;
        // SetTempoSlow does not.
        if (globalVariables.unlocked == 2) {
            globalVariables.unlocked = 3;
        }
        globalVariables.gameTempo = 40;
        Slider sliderVal = (Slider) sliderValue.GetComponent(typeof(Slider));
        sliderVal.value = globalVariables.gameTempo;
        
    }
    public void SetTempoModerately ()
    {
        if (globalVariables.unlocked == 2) {
            globalVariables.unlocked = 3;
        }
        globalVariables.gameTempo = 100;
        Slider sliderVal = (Slider) sliderValue.GetComponent(typeof(Slider));
        sliderVal.value = globalVariables.gameTempo;
    }
    public void SetTempoSlow ()
    {
        globalVariables.gameTempo = 65;
        Slider sliderVal = (Slider) sliderValue.GetComponent(typeof(Slider));

        sliderVal.value = globalVariables.gameTempo;
    }
    public void SetTempoFast ()
    {
        if (globalVariables.unlocked == 2) {
            globalVariables.unlocked = 3;
        }
        globalVariables.gameTempo = 160;
        Slider sliderVal = (Slider) sliderValue.GetComponent(typeof(Slider));
        sliderVal.value = globalVariables.gameTempo;
    }
}
