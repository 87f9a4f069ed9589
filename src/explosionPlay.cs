/*
 * Plays a texture flipbook explosion that drifts left while its frame index advances with scaled
 * time, and removes its object when the frames run out or after two seconds, whichever comes
 * first.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class explosionPlay : MonoBehaviour
{
    public Texture[] animationTextures;
    public float frame;
    public float animationSpeed;

    public virtual void Start()
    {
        UnityEngine.Object.Destroy(gameObject, 2);
    }

    public virtual void Update()
    {
        // Stopping at Length - 1 keeps the rounded index in range: with 8 textures, frame 6.6
        // still draws texture 7.
        if (frame >= animationTextures.Length - 1)
        {
            UnityEngine.Object.Destroy(gameObject);
            UnityEngine.Object.DestroyImmediate(gameObject);
        }
        else
        {
            transform.Translate(new Vector3(-Time.deltaTime * 3.2f, 0f, 0f));
            renderer.material.mainTexture = animationTextures[Mathf.RoundToInt(frame)];
            frame += animationSpeed * Time.deltaTime;
        }
    }

    public static void Main()
    {
    }
}
