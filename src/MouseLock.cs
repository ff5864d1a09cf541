/*
 * Copies lockMouse into the cursor lock each frame, so toggling it applies on the next frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MouseLock : MonoBehaviour
{
	public bool lockMouse = true;
	public virtual void Update()
	{
		Screen.lockCursor = lockMouse;
	}
}
