/*
 * Drives one shop upgrade button drawn as a GUITexture. Each physics step it picks a normal,
 * unaffordable or maxed texture and shows the level and price. A click spends experience to raise
 * the level stored under the key in data, and hovering writes a description. The price doubles
 * with each level, and levels stop at 5. Main caches the child texts and the GUITexture that the
 * other handlers use.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class GUITextureButton : MonoBehaviour
{
    public Texture normalTexture;
    public Texture inactiveTexture;
    public Texture maxedTexture;
    public int expCost;
    public string data;
    public string descriptionText;
    public GUIText description;
    private int state;
    private GUITexture myGUITexture;
    private GUIText lv;
    private GUIText cost;
    private float currentCost;
    public GUITextureButton()
    {
        currentCost = expCost * Mathf.Pow(2, jerboaSystem.GetData(data));
    }
    public virtual void FixedUpdate()
    {
        if (jerboaSystem.GetData(data) < 5)
        {
            if (jerboaSystem.pontuation < currentCost)
            {
                myGUITexture.texture = inactiveTexture;
                cost.text = currentCost.ToString();
            }
            else
            {
                myGUITexture.texture = normalTexture;
                cost.text = currentCost.ToString();
            }
        }
        else
        {
            myGUITexture.texture = maxedTexture;
            cost.text = "Maxed!";
        }
        // Price is expCost × 2^level, e.g. expCost 50 at level 3 gives 400; it is recomputed after
        // drawing, so the text shows the value from the previous step.
        currentCost = expCost * Mathf.Pow(2, jerboaSystem.GetData(data));
        lv.text = jerboaSystem.GetData(data).ToString();
    }
    public virtual void OnMouseDown()
    {
        // A purchase needs enough experience and a level under 5; the new level and the remaining
        // experience are written to PlayerPrefs at once.
        if (jerboaSystem.pontuation >= currentCost && jerboaSystem.GetData(data) < 5)
        {
            jerboaSystem.pontuation = (int)(jerboaSystem.pontuation - currentCost);
            jerboaSystem.IncreaseData(data);
            gameObject.audio.Play();
            PlayerPrefs.SetInt(data, jerboaSystem.GetData(data));
            PlayerPrefs.SetInt("exp", jerboaSystem.pontuation);
        }
    }
    public virtual void OnMouseOver()
    {
        if (jerboaSystem.GetData(data) < 5)
        {
            if (jerboaSystem.pontuation < currentCost)
                description.text = RuntimeServices.op_Addition(descriptionText, " [Can't afford]");
            else
                description.text = descriptionText;
        }
        else
            description.text = RuntimeServices.op_Addition(descriptionText, " [Maxed]");
    }
    public virtual void OnMouseExit()
    {
        description.text = "Move mouse over the icons for description.";
    }
    public virtual void Main()
    {
        lv = (GUIText)transform.Find("Value Text").gameObject.GetComponent(typeof(GUIText));
        cost = (GUIText)transform.Find("ExpCost").gameObject.GetComponent(typeof(GUIText));
        myGUITexture = (GUITexture)GetComponent(typeof(GUITexture));
    }
}
