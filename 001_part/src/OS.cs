/*
 * On start, steers the NavMeshAgent to the first kohteet entry.
 */
using UnityEngine;

public class OS : MonoBehaviour {

	public static int gameMode;
	public GameObject[] kohteet;
	
	void Start () {
		GetComponent<NavMeshAgent> ().destination = kohteet [0].transform.position;
	}

}
