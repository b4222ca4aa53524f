/*
 * Shows the instructions for the current game mode on start, then loads either the mode screen or
 * the game scene that matches the mode.
 */
using UnityEngine;

public class UItutorial : MonoBehaviour {

    public GameObject ohje24, ohjeEndless;

    void Start ()
    {
        // A mode other than 1 or 2 activates neither panel.
        if (globalVariables.gameMode == 1) {
            ohje24.SetActive(true);
        }
        if (globalVariables.gameMode == 2) {
            ohjeEndless.SetActive(true);
        }
    }

	public void pelinMoodi () {
		Debug.Log ("pelinMoodi");
		Application.LoadLevel("mode");
	}
	public void aloitaPeli () {
		Debug.Log ("aloitaPeli");
		if (globalVariables.gameMode == 1) {
            Application.LoadLevel("24taps"); // aloita 24 iskun metronomi
        }
		if (globalVariables.gameMode == 2) {
            Application.LoadLevel("endless"); // aloita endless
        }
	}
}
