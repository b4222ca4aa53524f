using System.Collections;
using UnityEngine;

[System.Serializable]
public class ympyraAnimator : MonoBehaviour
{
   
    public Animator animaatio;
    public bool metronome = true;
	public float bpmInSeconds;

    // Use this for initialization
    void Start()
    {
	// Seconds per beat, e.g. 120 bpm gives 0.5 s.
	bpmInSeconds = 60f/globalVariables.gameTempo;
        animaatio = (Animator)GetComponent(typeof(Animator));
        StartCoroutine(StartMetronome());
    }

    IEnumerator efekti()
    {
        // Setting the animation started

        animaatio.SetBool("ympyraNyt", true);
        // Waiting for the animation to complete

        yield return new WaitForSeconds(1);

        // Setting the animation finished

        animaatio.SetBool("ympyraNyt", false);
    }

    IEnumerator StartMetronome()
    {
        while (metronome) {
		// Each beat starts its own flash without waiting for the previous one.
		StartCoroutine(efekti());
		yield return new WaitForSeconds(bpmInSeconds);
		}
	}
}
