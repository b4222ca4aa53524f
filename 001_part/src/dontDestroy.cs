/*
 * On each button press, fires the animator trigger and flips paallaVaiPois. It then starts or
 * stops omaChat's chat, setting the arrow to ">" while the chat is on and "<" while it is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class dontDestroy : MonoBehaviour {

	public GameObject omaChatG;
	public GameObject animatorGameobject;
	public Animator anim;
	public bool paallaVaiPois;
	public GameObject nuoliTxt;
	void Start () {
		anim = animatorGameobject.GetComponent<Animator> ();
	}
	
	public void napinPainallus(){
	
		Click ();

		anim.SetTrigger ("napinPainallus");

		paallaVaiPois = !paallaVaiPois;

		if (paallaVaiPois) {
			nuoliTxt.GetComponent<Text> ().text = ">";
			omaChatG.GetComponent<omaChat> ().chatKayntiin ();

		} else {
			nuoliTxt.GetComponent<Text> ().text = "<";
			omaChatG.GetComponent<omaChat> ().chatPoisPaalta ();
		}
	
	}

	public void Click(){
	}


}
