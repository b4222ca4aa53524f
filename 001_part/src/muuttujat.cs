using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on the Muuttujat object; posts game events to the same log service as the chat.
/// </summary>
public class muuttujat : MonoBehaviour {

	public void postEventID(int id){
		string tiedosto = "http://chat-server.example/JAILBREAK/addLog.php?type=event&msg=" + id;
		Debug.Log (tiedosto);

		WWW hs_post = new WWW (tiedosto);
		StartCoroutine (WaitForEvent (hs_post));
	}

	IEnumerator WaitForEvent(WWW hs_post){
		yield return hs_post;
		if (hs_post.error == null) {
			Debug.Log ("Event tallennettu: " + hs_post.text);
		}
	}
}
