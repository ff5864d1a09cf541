/*
 * Runs the level loop and its end screen. While gameOver is false, each physics step adds
 * time-bonus experience, drains the gauge by energyEfficiency and scales it with a small wobble;
 * an empty gauge sets gameOver. Once over, the music switches to the defeat clip, the camera gets
 * fadeOut and zoomIn, and a score panel with Shop, Menu and Retry fades in through guiAlpha. Each
 * button fades the panel out and loads its scene after 3 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class LevelController : MonoBehaviour
{
    public Transform gauge;
    public float waveSpeed;
    public float waveSize;
    public GUIText text;
    public int pontuation;
    public Texture2D shop;
    public Texture2D menu;
    public Texture2D retry;
    public GUISkin guiSkin;
    public AudioSource bgm;
    public AudioSource defeat;
    private float inTimer;
    private bool done;
    private float guiAlpha;
    public LevelController()
    {
        waveSpeed = 0.5F;
        waveSize = 0.05F;
    }
    public virtual void Start()
    {
        // Start refills the gauge and clears gameOver in jerboaSystem so each run begins with a
        // full gauge.
        jerboaSystem.gaugeFill = 100;
        jerboaSystem.gameOver = false;
        pontuation = 0;
        done = false;
    }
    public virtual void FixedUpdate()
    {
        if (!jerboaSystem.gameOver)
        {
            // Ceil rounds any positive fraction up, so while timeBonus is above 0 each step adds
            // at least 1: 10 × 0.02 = 0.2 becomes 1.
            jerboaSystem.pontuation = (int)(jerboaSystem.pontuation + Mathf.Ceil(jerboaSystem.timeBonus * Time.deltaTime));
            text.text = RuntimeServices.op_Addition("Exp.", jerboaSystem.pontuation.ToString());
            // A higher drain also makes the gauge wobble faster. inTimer counts degrees and
            // wraps to 0 once it reaches 360.
            inTimer = inTimer + waveSpeed * (6 + jerboaSystem.energyEfficiency);
            if (inTimer >= 360)
                inTimer = 0;
            jerboaSystem.gaugeFill = jerboaSystem.gaugeFill - jerboaSystem.energyEfficiency;
            // Clamping to 0–100 keeps the scale maths below in range.
            jerboaSystem.gaugeFill = Mathf.Clamp(jerboaSystem.gaugeFill, 0, 100);
            Vector3 gaugeScale = gauge.localScale;
            // Scale is fill/100 plus a wave scaled by the same fraction, so the wobble shrinks as
            // the gauge empties: fill 50, sin 1 and waveSize 0.05 give 0.5 + 0.025 = 0.525. The x
            // axis uses sine and z uses cosine.
            gaugeScale.x = Mathf.Clamp01(jerboaSystem.gaugeFill / 100 + Mathf.Sin(inTimer * Mathf.Deg2Rad) * waveSize * jerboaSystem.gaugeFill / 100);
            gauge.localScale = gaugeScale;
            gaugeScale = gauge.localScale;
            gaugeScale.z = Mathf.Clamp01(jerboaSystem.gaugeFill / 100 + Mathf.Cos(inTimer * Mathf.Deg2Rad) * waveSize * jerboaSystem.gaugeFill / 100);
            gauge.localScale = gaugeScale;
            if (jerboaSystem.gaugeFill <= 0)
                jerboaSystem.gameOver = true;
        }
        else
        {
            // done makes the music swap and the end panel's fade-in happen once. fadeOut and zoomIn
            // are still sent on every step.
            if (!done)
            {
                bgm.Stop();
                defeat.Play();
                StartCoroutine_Auto(ContinueButtonFade());
                done = true;
            }
            Camera.main.SendMessage("fadeOut");
            Camera.main.SendMessage("zoomIn");
        }
    }
    public virtual IEnumerator ContinueButtonFade()
    {
        yield return StartCoroutine_Auto(GUIFade(0, 1, 2));
    }
    public virtual void OnGUI()
    {
        Color guiColor = GUI.color;
        guiColor.a = guiAlpha;
        GUI.color = guiColor;
        GUI.skin = guiSkin;
        GUI.depth = -3;
        GUI.Box(new Rect(Screen.width / 2 - 256, Screen.height / 2 - 32 + 128, 512, 64), RuntimeServices.op_Addition("Exp.", jerboaSystem.pontuation.ToString()));
        // Buttons are drawn even when faded out but act only once guiAlpha reaches 0.3, so the
        // panel cannot be used before it has partly faded in.
        if (GUI.Button(new Rect(Screen.width / 2 - 64, Screen.height / 2 - 32 + 72, 128, 64), "Shop") && guiAlpha >= 0.3f)
        {
            GameObject.Find("/GUI").gameObject.SendMessage("fadeOut");
            StartCoroutine_Auto(LoadLevel("Shop Menu", 3f));
            StartCoroutine_Auto(GUIFade(1, 0, 2));
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 64 - 132, Screen.height / 2 - 32 + 72, 128, 64), "Menu") && guiAlpha >= 0.3f)
        {
            StartCoroutine_Auto(LoadLevel("Main Menu", 3f));
            StartCoroutine_Auto(GUIFade(1, 0, 2));
            GameObject.Find("/GUI").gameObject.SendMessage("fadeOut");
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 64 + 132, Screen.height / 2 - 32 + 72, 128, 64), "Retry") && guiAlpha >= 0.3f)
        {
            GameObject.Find("/GUI").gameObject.SendMessage("fadeOut");
            StartCoroutine_Auto(LoadLevel("Jerboa Main scene", 3f));
            StartCoroutine_Auto(GUIFade(1, 0, 2));
        }
    }
    /// <summary>
    /// Moves guiAlpha from start to end over length seconds, one step per frame; the last
    /// assignment sets end exactly, because the loop can stop short of i = 1.
    /// </summary>
    public virtual IEnumerator GUIFade(float start, float end, float length)
    {
        for (float i = 0; i <= 1f; i += Time.deltaTime * (1 / length))
        {
            guiAlpha = Mathf.Lerp(start, end, i);
            yield return null;
        }
        guiAlpha = end;
    }
    /// <summary>
    /// Waits about time seconds, one frame at a time, then loads the scene by index; the string
    /// overload below does the same by name.
    /// </summary>
    public virtual IEnumerator LoadLevel(int value, float time)
    {
        for (float i = 0; i <= 1f; i += Time.deltaTime * (1 / time))
        {
            yield return null;
        }
        Application.LoadLevel(value);
    }
    public virtual IEnumerator LoadLevel(string value, float time)
    {
        for (float i = 0; i <= 1f; i += Time.deltaTime * (1 / time))
        {
            yield return null;
        }
        Application.LoadLevel(value);
    }
    public virtual void Main()
    {
    }
}
