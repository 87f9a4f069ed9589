/*
 * Copies another GUIText's string into its own every frame, and deletes its object on screens
 * narrower than 700 px.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class shadowScore : MonoBehaviour
{
    public GUIText text;

    public virtual void Start()
    {
        if (Screen.width < 700)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Update()
    {
        guiText.text = text.text;
    }

    public static void Main()
    {
    }
}
