using System;
using UnityEngine;

[Serializable]
public class EndlessLite : MonoBehaviour
{
	/// <summary>
	/// Empty placeholder; the component adds no behaviour of its own.
	/// </summary>
	public virtual void Main()
	{
	}
}
