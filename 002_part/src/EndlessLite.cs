/*
 * An empty MonoBehaviour; attaching it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class EndlessLite : MonoBehaviour
{
}
