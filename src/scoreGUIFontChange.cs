/*
 * On screens narrower than 700 px, swaps the text to the small font and material, then removes
 * this component, since it only acts once.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class scoreGUIFontChange : MonoBehaviour
{
    public Font smallFont;
    public Material smallFontMaterial;

    public virtual void Start()
    {
        if (Screen.width < 700)
        {
            guiText.font = smallFont;
            guiText.material = smallFontMaterial;
        }
        UnityEngine.Object.Destroy(this);
    }

    public static void Main()
    {
    }
}
