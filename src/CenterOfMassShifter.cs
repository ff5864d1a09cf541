/*
 * Each frame copies the local position of center_Of_Mass into this object's rigidbody centre of
 * mass, and does nothing when there is no rigidbody.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class CenterOfMassShifter : MonoBehaviour
{
    public Transform center_Of_Mass;
    public virtual void Update()
    {
        if (!transform.rigidbody)
            return;
        transform.rigidbody.centerOfMass = center_Of_Mass.localPosition;
    }
    public virtual void Main()
    {
    }
}
