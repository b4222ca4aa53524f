using UnityEngine;

/// <summary>
/// Holds no state or behaviour.
/// </summary>
public class mainosJS : MonoBehaviour {

	public mainosJS () {
	}

	public void Main ()	{
	}
}
