using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
	public GUISkin skin;
	public int depth = -4;
	private float alpha;
	/// <summary>
	/// Fades the menu in over one second; until the fade finishes, clicks do nothing.
	/// </summary>
	public virtual IEnumerator Start()
	{
		yield return StartCoroutine_Auto(GUIFade(0, 1, 1));
	}
	
	public virtual void OnGUI()
	{
		GUI.skin = skin;
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.depth = depth;
		// The alpha == 1 check blocks clicks during any fade, and also stops double starts after
		// the fade-out begins.
		if (GUI.Button(new Rect(Screen.width/2 - 128,Screen.height/2 - 16,256,32),"New Game") && (alpha == 1))
		{
			Camera.main.audio.Play();
			// After DeleteAll each GetInt returns 0, so this resets every level to 0 without
			// needing separate constants.
			PlayerPrefs.DeleteAll();
			
			jerboaSystem.pontuation = PlayerPrefs.GetInt("exp");
			jerboaSystem.feedingEfficiencyLv = PlayerPrefs.GetInt("feeding");
			jerboaSystem.energyEfficiencyLv = PlayerPrefs.GetInt("duration");
			jerboaSystem.damageTakenLv = PlayerPrefs.GetInt("resistance");
			jerboaSystem.tailDamageLv = PlayerPrefs.GetInt("damage");
			jerboaSystem.turningLv = PlayerPrefs.GetInt("turning");
			jerboaSystem.speedLv = PlayerPrefs.GetInt("speed");
			jerboaSystem.timeBonusLv = PlayerPrefs.GetInt("bonus");
			jerboaSystem.eatingRangeLv = PlayerPrefs.GetInt("range");
			jerboaSystem.tailSizeLv = PlayerPrefs.GetInt("tailsize");
			jerboaSystem.skinsLv	= PlayerPrefs.GetInt("skins");
			
			Camera.main.SendMessage("fadeOut");
			StartCoroutine_Auto(GUIFade(1, 0, 2, "LoadLevel", "Help scene"));
		}
		
		// A save is taken to exist when "exp" exists, so Continue is hidden on a fresh install or
		// after New Game.
		if (PlayerPrefs.HasKey("exp"))
		if (GUI.Button(new Rect(Screen.width/2 - 128,Screen.height/2 - 16 + 32 + 5,256,32),"Continue") && (alpha == 1))
		{
			Camera.main.audio.Play();
			Camera.main.SendMessage("fadeOut");
			StartCoroutine_Auto(GUIFade(1, 0, 2, "LoadLevel", "Shop Menu"));
		}
	}
	
	public virtual IEnumerator GUIFade(float start, float end, float length, string calfunction, int param)
	{
		// Simple GUI Fade system using an alpha variable.
		// Call from Start() or add a dummy OnGUI() function to enable.
		float i= 0;
		while (i <= 1)
		{
			alpha = Mathf.Lerp(start,end,i);
			yield return null;
			// Dividing by timeScale keeps the fade length in real seconds; a timeScale of 0 would
			// give a division by zero.
			i += Time.deltaTime*(1/length)/Time.timeScale;
		}
		// Snaps to the exact end value, since the last Lerp step may stop short of 1.
		alpha = end;
		// The callback is sent with SendMessage, so it must be a method on this GameObject, such
		// as LoadLevel.
		if (calfunction != "")
		{
			SendMessage(calfunction,param);
		}
	}
	
	public virtual IEnumerator GUIFade(float start, float end, float length, string calfunction, string param)
	{
		// Simple GUI Fade system using an alpha variable.
		// Call from Start() or add a dummy OnGUI() function to enable.
		float i= 0;
		while (i <= 1)
		{
			alpha = Mathf.Lerp(start,end,i);
			yield return null;
			i += Time.deltaTime*(1/length)/Time.timeScale;
		}
		alpha = end;
		if (calfunction != "")
		{
			SendMessage(calfunction,param);
		}
	}
	
	public virtual IEnumerator GUIFade(float start, float end, float length, string calfunction, float param)
	{
		// Simple GUI Fade system using an alpha variable.
		// Call from Start() or add a dummy OnGUI() function to enable.
		float i= 0;
		while (i <= 1)
		{
			alpha = Mathf.Lerp(start,end,i);
			yield return null;
			i += Time.deltaTime*(1/length)/Time.timeScale;
		}
		alpha = end;
		if (calfunction != "")
		{
			SendMessage(calfunction,param);
		}
	}
	
	public virtual IEnumerator GUIFade(float start, float end, float length, string calfunction, object param)
	{
		// Simple GUI Fade system using an alpha variable.
		// Call from Start() or add a dummy OnGUI() function to enable.
		float i= 0;
		while (i <= 1)
		{
			alpha = Mathf.Lerp(start,end,i);
			yield return null;
			i += Time.deltaTime*(1/length)/Time.timeScale;
		}
		alpha = end;
		if (calfunction != "")
		{
			SendMessage(calfunction,param);
		}
	}
	
	public virtual IEnumerator GUIFade(float start, float end, float length, string calfunction)
	{
		// Simple GUI Fade system using an alpha variable.
		// Call from Start() or add a dummy OnGUI() function to enable.
		float i= 0;
		while (i <= 1)
		{
			alpha = Mathf.Lerp(start,end,i);
			yield return null;
			i += Time.deltaTime*(1/length)/Time.timeScale;
		}
		alpha = end;
		if (calfunction != "")
		{
			SendMessage(calfunction);
		}
	}
	
	public virtual IEnumerator GUIFade(float start, float end, float length)
	{
		// Simple GUI Fade system using an alpha variable.
		// Call from Start() or add a dummy OnGUI() function to enable.
		float i= 0;
		while (i <= 1)
		{
			alpha = Mathf.Lerp(start,end,i);
			yield return null;
			i += Time.deltaTime*(1/length)/Time.timeScale;
		}
		alpha = end;
	}
	
	public virtual void LoadLevel(int index)
	{
		Application.LoadLevel(index);
	}
	
	public virtual void LoadLevel(string name)
	{
		Application.LoadLevel(name);
	}
}
