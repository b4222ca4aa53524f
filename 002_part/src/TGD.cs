/*
 * Destroys its GameObject once more than aika seconds have passed since Start recorded the time.
 */
using System;
using UnityEngine;

[Serializable]
public class TGD : MonoBehaviour
{
	private float aikaAlkaa;
	public float aika;
	public virtual void Start() => aikaAlkaa = Time.time;
	public virtual void Update()
	{
		if (Time.time - aikaAlkaa > aika) Destroy(gameObject);
	}
}
