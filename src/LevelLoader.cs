/*
 * Loads the scene named by levelName when LoadLevel is called.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LevelLoader : MonoBehaviour
{
	public string levelName;
	public virtual void LoadLevel()
	{
		Application.LoadLevel(levelName);
	}
}
