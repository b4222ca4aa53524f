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
        // Waiting for the animation to complete, but no longer than half a beat, so the next beat starts a new flash

        yield return new WaitForSeconds(Mathf.Min(1, bpmInSeconds / 2));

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
