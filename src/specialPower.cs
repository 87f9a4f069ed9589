/*
 * Runs a tappable special-attack button. Start sizes the GUI texture to a width / 8 square centred
 * horizontally on its anchor, shows it, and schedules forEvery every 10 s to show it again. While
 * the texture's alpha is above zero, a touch on it calls killAll, and so does the mouse resting
 * over it in the editor or web player. killAll spawns a column of six enlarged red weapon balls
 * tagged greenBallSpecial and hides the button by zeroing alpha, so alpha works as the ready flag.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class specialPower : MonoBehaviour
{
    public GameObject weapon;
    public GameObject weapon2;

    public virtual void Start()
    {
        float num;
        Rect pixelInset;
        num = Screen.width / 8;
        Rect currentInset = guiTexture.pixelInset;
        pixelInset = currentInset;
        float width;
        width = num;
        Rect inset = pixelInset;
        inset.width = width;
        Rect newInset = inset;
        guiTexture.pixelInset = newInset;
        float height;
        height = Screen.width / 8;
        Rect pixelInset2 = guiTexture.pixelInset;
        Rect inset2 = pixelInset2;
        inset2.height = height;
        Rect newInset2 = inset2;
        guiTexture.pixelInset = newInset2;
        // Shifting x by minus half the width centres the square: an 800 px screen gives a 100 px
        // square at x -50.
        float num2 = -(guiTexture.pixelInset.width / 2);
        Rect value;
        value = guiTexture.pixelInset;
        float x;
        x = num2;
        Rect inset3 = value;
        inset3.x = x;
        Rect newInset3 = inset3;
        guiTexture.pixelInset = newInset3;
        float alpha;
        alpha = 1f;
        Color color = guiTexture.color;
        float a;
        a = alpha;
        Color tint = color;
        tint.a = a;
        Color newTint = tint;
        guiTexture.color = newTint;
        // The first call runs immediately, then every 10 s, re-arming the button whether or not it
        // was used.
        InvokeRepeating("forEvery", 0f, 10f);
    }

    public virtual void Update()
    {
        if (guiTexture.color.a > 0f)
        {
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.touches[i];
                    if (guiTexture.HitTest(touch.position) && guiTexture.color.a > 0f)
                    {
                        killAll();
                    }
                }
            }
            // This checks hover, not a click: any frame the mouse is over the visible button fires
            // it.
            if (guiTexture.HitTest(Input.mousePosition) && guiTexture.color.a > 0f && (Application.isWebPlayer || Application.isEditor))
            {
                killAll();
            }
        }
    }

    public virtual void forEvery()
    {
        float alpha;
        alpha = 255f;
        Color currentColor = guiTexture.color;
        float a;
        a = alpha;
        Color tint = currentColor;
        tint.a = a;
        Color newTint = tint;
        guiTexture.color = newTint;
    }

    public virtual void killAll2()
    {
        UnityEngine.Object.Instantiate(weapon, new Vector3(0.9f, 2f, 0f), transform.rotation);
    }

    public virtual void killAll()
    {
        // i runs from 0 to 5, giving six balls at x 0.9 and y 0.8, 1.6 and so on up to 4.8.
        for (int i = 0; i <= 5; i++)
        {
            GameObject ball = (GameObject)UnityEngine.Object.Instantiate(weapon, new Vector3(0.9f, 0.8f + i * 0.8f, 0f), transform.rotation);
            ball.transform.localScale = ball.transform.localScale * 1.5f;
            ball.renderer.material.SetColor("_Color", Color.red);
            ball.tag = "greenBallSpecial";
        }
        float num;
        num = 0f;
        Color color = guiTexture.color;
        float a;
        a = num;
        Color tint = color;
        tint.a = a;
        Color newTint = tint;
        guiTexture.color = newTint;
    }

    public static void Main()
    {
    }
}
