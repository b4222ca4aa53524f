using UnityEngine;

/// <summary>
/// On each kong in the menu: hitting the kong picks its game and opens the tempo screen.
/// </summary>
public class kongValinta : MonoBehaviour {

	// 1 = 24 taps, 2 = Endless
	public int gameMode;

	void OnMouseDown () {
		globalVariables.gameMode = gameMode;
		PlayerPrefs.SetInt("Game Mode", gameMode);
		Application.LoadLevel("mode");
	}
}
