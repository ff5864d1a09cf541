/*
 * Delays a scene load: LoadLevel arms a timer that FixedUpdate advances, and the named scene loads
 * once t reaches wait.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LevelLoadTimer : MonoBehaviour
{
	private bool count;
	private float t;
	private string level;
	private float wait;
	public virtual void FixedUpdate()
	{
		if (count)
		{
			t += Time.deltaTime;
			if (!(t < wait))
			{
				Application.LoadLevel(level);
			}
		}
	}
	
	public virtual void LoadLevel(string name, float time)
	{
		count = true;
		level = name;
		wait = time;
	}
}
