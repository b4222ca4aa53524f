/*
 * Runs a chat stored on a web server as a shared log. Turning the chat on posts a join message
 * once, checks the log's count right away, and then checks it every 8 seconds. When the count
 * differs from arvoViimeksi, it fetches the newest limitValue lines and shows them above the
 * welcome text. Sending a message posts it and then refreshes. Turning the chat off stops polling
 * and resets arvoViimeksi to 0, so the next start redraws the log.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class omaChat : MonoBehaviour {

	public bool mainMenuExeption;
	public bool ennatyksetExeption;
	public bool paalla;
	public GameObject ohjenuoli;
	public GameObject PelaajanOMATEKSTI,PelaajanInputField;
	public bool aloitaChat;
	public int limitValue;
	/// <summary>
	/// Last log count seen; a different count from the server triggers a refresh.
	/// </summary>
	public int arvoViimeksi;
	public GameObject UITekstiKentta;
	private static string WelcomeText = "\n<color=#79dd68>Welcome to the chat. Please be respectful and polite towards others. Do not share any private information (email, phone number, address, passwords)!</color>";


	void Start () {
		// The guide arrow shows until the chat is closed once, which stores ChatArrow = 1.
		if (PlayerPrefs.GetInt ("ChatArrow") < 1) {
			ohjenuoli.SetActive (true);

		}
		limitValue = 5;
	}

	public void chatPoisPaalta(){
		if (PlayerPrefs.GetInt ("ChatArrow") < 1) {

			PlayerPrefs.SetInt("ChatArrow",1);

			ohjenuoli.SetActive (false);
		}
		Debug.Log ("chatPoisPaalta()");
		paalla = false;
		// The name must match the string-based StartCoroutine call in chatKayntiin.
		StopCoroutine ("ExecuteIndefinitely");
		arvoViimeksi = 0;
	}

	public void chatKayntiin(){
		Debug.Log ("Chat kayntiin");

		GameObject.Find("Muuttujat").GetComponent<muuttujat>().postEventID(3);

		// Stored in PlayerPrefs, so the join message is sent only once on this device.
		int ilmo = PlayerPrefs.GetInt ("JoinedIlmo");

		if (ilmo == 0) {
			addChatLog ("<color=#0083DFFF>" + PlayerPrefs.GetString ("Player Name") + " joined chat</color>");
			PlayerPrefs.SetInt ("JoinedIlmo", 1);
		}

		OnkoUutta ();

		Debug.Log ("chatPoisPaalta()");
		UITekstiKentta.GetComponent<Text> ().text =  "Not in chat yet.\nPlease wait...";
		// Stops a second polling loop from starting while one is already running.
		if (!paalla) {
			paalla = true;
			StartCoroutine ("ExecuteIndefinitely");
		}


	}
	IEnumerator ExecuteIndefinitely()
	{
		Debug.Log ("Calling ExecuteIndefinitely()");
		while (paalla) {
			OnkoUutta ();
			yield return new WaitForSeconds (8f);
		}
	}

	public void lisaaUusiChat () {
		Click ();
		if (PelaajanOMATEKSTI.GetComponent<Text> ().text != string.Empty) {
			addChatLog (PlayerPrefs.GetString ("Player Name") + ": " + PelaajanOMATEKSTI.GetComponent<Text> ().text);
			PelaajanInputField.GetComponent<InputField> ().text = string.Empty;
		}}

	public void addChatLog(string logTxt){

		string tiedosto4 = "http://www.chat-server.example/JAILBREAK/addLog.php?type=chat&msg="+ WWW.EscapeURL(logTxt);
		Debug.Log (tiedosto4);

		WWW hs_post = new WWW (tiedosto4);
		StartCoroutine (WaitForChatLog (hs_post));

	}

	IEnumerator WaitForChatLog(WWW hs_post){
		yield return hs_post;
		if (hs_post.error == null) {
			Debug.Log ("Chat viesti tallennettu: " + hs_post.text);
			// Counts the player's own post so the next poll does not trigger an extra refresh for
			// it.
			arvoViimeksi++;
			PaivitaChat ();
		}
	}

	void OnkoUutta(){
		

		string tiedosto = "http://www.chat-server.example/JAILBREAK/getLogStat.php?type=chat";
		Debug.Log (tiedosto);

		WWW hs_post = new WWW (tiedosto);
		StartCoroutine (ChatID (hs_post));

	}

	IEnumerator ChatID(WWW hs_post){
		yield return hs_post;
		if (hs_post.error == null) {
			// A reply that is not a number throws here and ends this check.
			int arvo = int.Parse (hs_post.text);
			Debug.Log ("Chatin ID arvo " + arvo);
			if (arvo != arvoViimeksi) {
				arvoViimeksi = arvo;
				PaivitaChat ();
			} 

		} else {
			UITekstiKentta.GetComponent<Text> ().text = "Chat disconnected.";
		}
	}

	void PaivitaChat(){
		
		// Asks for the newest limitValue lines (5, set in Start), newest first.
		string tiedosto3 = "http://www.chat-server.example/JAILBREAK/getLog.php?limit="+limitValue+"&type=chat&order=desc" ;
		Debug.Log (tiedosto3);

		WWW hs_post = new WWW (tiedosto3);
		StartCoroutine (WaitForChat (hs_post));

	}

	IEnumerator WaitForChat (WWW hs_post)
	{
		// Wait until the download is done
		yield return hs_post;

		if (hs_post.error == null) {
			Debug.Log ("Chat paivitetty");
			UITekstiKentta.GetComponent<Text> ().text = hs_post.text + WelcomeText ;

		} else {
			UITekstiKentta.GetComponent<Text> ().text = "Chat disconnected.";
		}
	}



	public void Click(){
	}


}
