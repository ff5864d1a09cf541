/*
 * Each frame turns this object so its forward axis faces the main camera's position.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class BillboardToCamera : MonoBehaviour
{
    public virtual void Update()
    {
        transform.LookAt(Camera.main.transform.position);
    }
    public virtual void Main()
    {
    }
}
