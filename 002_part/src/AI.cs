/*
 * When the global intro flag is true at Start, steers this object's NavMeshAgent toward the first
 * target's position.
 */
using System;
using UnityEngine;

[Serializable]
public class AI : MonoBehaviour
{
	public GameObject[] kohteet;
	private NavMeshAgent agent;
	public GameObject maaTasaIte;
	public virtual void Start()
	{
		if (globalVariables.intro == true) kongonLuo();
	}
	public virtual void kongonLuo()
	{
		agent = GetComponent<NavMeshAgent>();
		// Throws if kohteet is empty.
		agent.SetDestination(kohteet[0].transform.position);
	}
}
