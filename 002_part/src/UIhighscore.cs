/*
 * Fetches a top-ten list from a score server when the component starts, then shows either the
 * reply or an error message in the UI Text on the assigned object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class UIhighscore: MonoBehaviour {
	public GameObject ennatykset; 
	public WWW hs_get;

	public string highscoreUrlHaku, kokoScoreListaIII, highscoreUrl = "http://scoreserver.example/MOT/highscores.php?";
	public int listaKehissa;


	public void Start ()
    {
        listaKehissa = 0;

        StartCoroutine(haeHighscore() );
    }

    public IEnumerator haeHighscore ()
    {
        /******************** Highscore ************/
        highscoreUrlHaku = highscoreUrl + "game_mode=3&limit=10";
        Debug.Log(highscoreUrlHaku);
        hs_get = new WWW(highscoreUrlHaku);
        yield return hs_get;
 
        // When the request fails, the label gets a fixed message instead of the list. On success
        // the server's raw text is shown without parsing.
        if (!string.IsNullOrEmpty(hs_get.error)){
            print("There was an error getting the high score: " + hs_get.error);
            kokoScoreListaIII="Internet access is required!";
        }
           else {
               kokoScoreListaIII="BEST PLAYERS: \n\n" + hs_get.text;
        }

        Text txt = (Text) ennatykset.GetComponent(typeof(Text));
        txt.text = kokoScoreListaIII;
    }

}
