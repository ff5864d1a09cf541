/*
 * Empty component with no fields or methods; attaching it adds no behaviour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class IdleBehaviour : MonoBehaviour
{
}
