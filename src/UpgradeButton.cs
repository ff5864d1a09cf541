/*
 * Drives one 3D shop button drawn with a material and two child TextMeshes. Each physics step it
 * picks a normal, unaffordable or maxed texture and shows the level and price. A click spends
 * experience to raise and save the level under the key in data, and hovering enlarges the button
 * and writes a description. Normal upgrades cost expCost × 2^level and stop at maxLv, while skin
 * buttons have a flat price and no cap. Main caches the texts and material the other handlers use.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class UpgradeButton : MonoBehaviour
{
    public Texture normalTexture;
    public Texture inactiveTexture;
    public Texture maxedTexture;
    public float onMouseSize;
    public float offMouseSize;
    public float mouseDown;
    public int expCost;
    public string data;
    public string descriptionText;
    public GUIText description;
    public int maxLv;
    public bool skins;
    private int state;
    private Material myMaterial;
    private TextMesh lv;
    private TextMesh cost;
    private float currentCost;
    private bool isOver;
    private bool oktopress;
    public UpgradeButton()
    {
        onMouseSize = 4;
        offMouseSize = 3;
        mouseDown = 3.5F;
        maxLv = 5;
        currentCost = expCost * Mathf.Pow(2, jerboaSystem.GetData(data));
        oktopress = true;
    }
    public virtual void FixedUpdate()
    {
        if (!skins)
        {
            if (jerboaSystem.GetData(data) < maxLv)
            {
                if (jerboaSystem.pontuation < currentCost)
                {
                    myMaterial.mainTexture = inactiveTexture;
                    cost.text = currentCost.ToString();
                }
                else
                {
                    myMaterial.mainTexture = normalTexture;
                    cost.text = currentCost.ToString();
                }
            }
            else
            {
                myMaterial.mainTexture = maxedTexture;
                cost.text = "Maxed!";
            }
            // Price doubles per level, so expCost 100 at level 2 gives 400. It is recomputed after
            // drawing, so the shown text and affordability lag one step behind a purchase.
            currentCost = expCost * Mathf.Pow(2, jerboaSystem.GetData(data));
            lv.text = jerboaSystem.GetData(data).ToString();
        }
        else
        {
            if (jerboaSystem.pontuation < currentCost)
            {
                myMaterial.mainTexture = inactiveTexture;
                cost.text = currentCost.ToString();
            }
            else
            {
                myMaterial.mainTexture = normalTexture;
                cost.text = currentCost.ToString();
            }
            // Skins always cost expCost, however many have been bought.
            currentCost = expCost;
            lv.text = jerboaSystem.GetData(data).ToString();
        }
    }
    public virtual void OnMouseDown()
    {
        if (!skins)
        {
            // oktopress blocks a second purchase until OnMouseUp, and the button is scaled to
            // mouseDown as pressed feedback.
            if (jerboaSystem.pontuation >= currentCost && jerboaSystem.GetData(data) < maxLv && oktopress)
            {
                oktopress = false;
                transform.localScale = mouseDown * Vector3.one;
                jerboaSystem.pontuation = (int)(jerboaSystem.pontuation - currentCost);
                jerboaSystem.IncreaseData(data);
                gameObject.audio.Play();
                // The new level and the remaining experience are saved to PlayerPrefs at once, so
                // a purchase survives leaving the shop.
                PlayerPrefs.SetInt(data, jerboaSystem.GetData(data));
                PlayerPrefs.SetInt("exp", jerboaSystem.pontuation);
            }
        }
        else if (jerboaSystem.pontuation >= currentCost && oktopress)
        {
            oktopress = false;
            transform.localScale = mouseDown * Vector3.one;
            jerboaSystem.pontuation = (int)(jerboaSystem.pontuation - currentCost);
            jerboaSystem.IncreaseData(data);
            gameObject.audio.Play();
            PlayerPrefs.SetInt(data, jerboaSystem.GetData(data));
            PlayerPrefs.SetInt("exp", jerboaSystem.pontuation);
        }
    }
    public virtual void OnMouseUp()
    {
        // Releasing re-enables purchases and lets OnMouseOver restore the hover size.
        oktopress = true;
    }
    public virtual void OnMouseOver()
    {
        // While a press is latched the hover size is not applied, so the smaller pressed size
        // stays until release.
        if (oktopress)
            transform.localScale = onMouseSize * Vector3.one;
        if (!skins)
        {
            if (jerboaSystem.GetData(data) < maxLv)
            {
                if (jerboaSystem.pontuation < currentCost)
                    description.text = RuntimeServices.op_Addition(descriptionText, " [Can't afford]");
                else
                    description.text = descriptionText;
            }
            else
                description.text = RuntimeServices.op_Addition(descriptionText, " [Maxed]");
        }
        else if (jerboaSystem.pontuation < currentCost)
            description.text = RuntimeServices.op_Addition(descriptionText, " [Can't afford]");
        else
            description.text = descriptionText;
    }
    public virtual void OnMouseExit()
    {
        isOver = false;
        // Leaving resets the size and the description to their idle state.
        transform.localScale = offMouseSize * Vector3.one;
        description.text = "Move mouse over the icons for description.";
    }
    public virtual void Main()
    {
        lv = (TextMesh)transform.Find("Value Text").gameObject.GetComponent(typeof(TextMesh));
        cost = (TextMesh)transform.Find("ExpCost").gameObject.GetComponent(typeof(TextMesh));
        myMaterial = (Material)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(GetComponent(typeof(Renderer)), "material"), typeof(Material));
    }
}
