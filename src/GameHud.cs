/*
 * Shows the experience total and a row of bottom-right buttons. Each button asks the main camera's
 * LevelLoadTimer to load a scene after 3 seconds and sends fadeOut to the camera. The skin button
 * is switched on only while skinsLv is above 0.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class GameHud : MonoBehaviour
{
    public GUIText expText;
    public GUISkin skin;
    public bool help;
    public string okButtonLevel;
    public GameObject skinButton;
    public GameHud()
    {
        help = true;
    }
    public virtual void Update()
    {
        expText.text = jerboaSystem.pontuation.ToString();
        // Set every frame, so the button follows skinsLv as soon as it changes.
        if (jerboaSystem.skinsLv > 0)
            skinButton.SetActiveRecursively(true);
        else
            skinButton.SetActiveRecursively(false);
    }
    public virtual void OnGUI()
    {
        GUI.skin = skin;
        // A depth of -51 draws these buttons above GUI code with a higher depth.
        GUI.depth = -51;
        if (GUI.Button(new Rect(Screen.width - 128, Screen.height - 32, 128, 32), "Ok!"))
        {
            // The LevelLoadTimer component on the main camera is called by name with a 3 s delay,
            // while fadeOut plays.
            UnityRuntimeServices.Invoke(Camera.main.GetComponent("LevelLoadTimer"), "LoadLevel", new object[] { okButtonLevel, 3f }, typeof(MonoBehaviour));
            Camera.main.SendMessage("fadeOut");
        }
        // Buttons are 128 wide with 5-pixel gaps and run leftward from the right edge: Ok at the
        // corner, then Menu, then Help.
        if (GUI.Button(new Rect(Screen.width - 128 - 128 - 5, Screen.height - 32, 128, 32), "Menu"))
        {
            UnityRuntimeServices.Invoke(Camera.main.GetComponent("LevelLoadTimer"), "LoadLevel", new object[] { "Main Menu", 3f }, typeof(MonoBehaviour));
            Camera.main.SendMessage("fadeOut");
        }
        // With help false the short-circuit skips GUI.Button, so the Help button is not drawn at
        // all.
        if (help && GUI.Button(new Rect(Screen.width - 128 - 128 - 5 - 128 - 5, Screen.height - 32, 128, 32), "Help"))
        {
            UnityRuntimeServices.Invoke(Camera.main.GetComponent("LevelLoadTimer"), "LoadLevel", new object[] { "Help scene", 3f }, typeof(MonoBehaviour));
            Camera.main.SendMessage("fadeOut");
        }
    }
    public virtual void Main()
    {
    }
}
