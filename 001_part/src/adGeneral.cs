/*
 * Decides at start whether to show a rewarded video ad, using a countdown stored in PlayerPrefs
 * under "Generalad". It first asks a server for the interval between ads and uses 4 if the request
 * fails or the reply is not a number. Each run lowers the countdown by one. When the countdown
 * drops below zero, the ad is shown at once, or later from Update once it is ready. Only a fully
 * watched ad resets the countdown and posts event 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using System;

public class adGeneral : MonoBehaviour {

	public int invervalliLuku;
	public int generalad;
	/// <summary>
	/// Set when an ad is due but not ready yet; Update checks it every frame and clears it before
	/// showing, so the ad plays once.
	/// </summary>
	public bool naytaMainos;
	
	void Start () {

		naytaMainos = false;
		Debug.Log ("Näytä general mainos tsekki");
		katsoServeriltaIntervalli ();

	}

	void Update () {
		if (naytaMainos && Advertisement.IsReady ("rewardedVideo")) {
			naytaMainos = false;
			Debug.Log ("Mainos valmis");
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	void katsoServeriltaIntervalli(){
		
		Debug.Log ("katsoServeriltaIntervalli()");
		WWW hs_post = new WWW("http://chat-server.example/JAILBREAK/getVariable.php?name=thejailbreak_ad_interval_general");

		StartCoroutine(WaitForRequest(hs_post));


	}

	IEnumerator WaitForRequest(WWW tiedot_post){
		yield return tiedot_post;
		if (tiedot_post.error == null)
		{
			Debug.Log ("Intervalliluki serverillä on: " + tiedot_post.text);
			if (Int32.TryParse (tiedot_post.text, out invervalliLuku)) {
				Debug.Log ("Luku intervallia varten on " + invervalliLuku);
			} else {
				invervalliLuku = 4;
			}

			mitenEdetaan ();



		} 
		else 
		{
			Debug.Log("Ei saatu serverilta intevallilukua joten laitetaan 4");
			invervalliLuku = 4;
			mitenEdetaan ();
		}


	}


	void mitenEdetaan(){
		
		// A missing key reads as 0, so the first run gives -1 and shows an ad. A stored 2 is saved
		// as 1, then as 0, and the third run shows the ad.
		generalad = PlayerPrefs.GetInt ("Generalad");
		generalad--;
		Debug.Log ("generalad on " + generalad);
		if (generalad < 0) {
			if (Advertisement.IsReady ("rewardedVideo")) {
				naytaMainos = false;
				Debug.Log ("Mainos valmis");
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show ("rewardedVideo", options);
			} else {
				naytaMainos = true;

			}
		}else {
			// The countdown is saved only while it is not negative, so a skipped or failed ad
			// leaves it due again on the next run.
			PlayerPrefs.SetInt ("Generalad", generalad);
		}




	}



	private void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:

			// Restarts the countdown at the fetched interval.
			PlayerPrefs.SetInt ("Generalad", invervalliLuku);
			Debug.Log ("Nostettu mainosnaytöt " + invervalliLuku);

			GameObject.Find ("Muuttujat").GetComponent<muuttujat> ().postEventID (2);
			Debug.Log ("The ad was successfully shown.");

			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}




	}



}
