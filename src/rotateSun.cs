/*
 * Turns its object 0.5 degrees about z each frame, so speed follows frame rate.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class rotateSun : MonoBehaviour
{
    public virtual void Update()
    {
        transform.Rotate(0, 0, 0.5f);
    }

    public static void Main()
    {
    }
}
