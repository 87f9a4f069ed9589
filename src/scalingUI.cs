/*
 * Sizes three GUI textures from the screen width once at start. A unit is width / 7.5: the left
 * and right buttons become 1.5 units wide and one unit tall, and the up button becomes a width /
 * 11 square. Each change copies pixelInset, edits one field and writes it back, since Rect is a
 * struct and the property returns a copy. The right button's x inset is minus its width, so its
 * right edge sits on the object's screen position.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class scalingUI : MonoBehaviour
{
    public GUITexture leftGui;
    public GUITexture rightGui;
    public GUITexture upGui;

    public virtual void Start()
    {
        // For example, a 1500 px screen gives a unit of 200, so the left and right buttons are 300
        // by 200.
        float num = (float)Screen.width / 7.5f;
        float num2 = num * 1.5f;
        Rect pixelInset = leftGui.pixelInset;
        float width;
        width = num2;
        Rect leftInset = pixelInset;
        leftInset.width = width;
        Rect newLeftInset = leftInset;
        leftGui.pixelInset = newLeftInset;
        float height;
        height = num;
        Rect pixelInset2 = leftGui.pixelInset;
        Rect leftInset2 = pixelInset2;
        leftInset2.height = height;
        Rect newLeftInset2 = leftInset2;
        leftGui.pixelInset = newLeftInset2;
        float rightWidth = num * 1.5f;
        Rect pixelInset3 = rightGui.pixelInset;
        float width2;
        width2 = rightWidth;
        Rect rightInset = pixelInset3;
        rightInset.width = width2;
        Rect newRightInset = rightInset;
        rightGui.pixelInset = newRightInset;
        float height2;
        height2 = num;
        Rect pixelInset4 = rightGui.pixelInset;
        Rect rightInset2 = pixelInset4;
        rightInset2.height = height2;
        Rect newRightInset2 = rightInset2;
        rightGui.pixelInset = newRightInset2;
        float x;
        x = -num * 1.5f;
        Rect pixelInset5 = rightGui.pixelInset;
        Rect rightInset3 = pixelInset5;
        rightInset3.x = x;
        Rect newRightInset3 = rightInset3;
        rightGui.pixelInset = newRightInset3;
        // This is integer division before the float conversion: 1500 / 11 gives 136, not 136.4.
        float upSize = Screen.width / 11;
        Rect upPixelInset = upGui.pixelInset;
        float width3;
        width3 = upSize;
        Rect upInset = upPixelInset;
        upInset.width = width3;
        Rect newUpInset = upInset;
        upGui.pixelInset = newUpInset;
        float height3;
        height3 = Screen.width / 11;
        Rect pixelInset6 = upGui.pixelInset;
        Rect upInset2 = pixelInset6;
        upInset2.height = height3;
        Rect newUpInset2 = upInset2;
        upGui.pixelInset = newUpInset2;
    }

    public virtual void Update()
    {
    }

    public static void Main()
    {
    }
}
