/*
 * When anything tagged Player hits it, the object removes itself and spawns the explosion prefab
 * at its position; the transform is still readable because Destroy is deferred.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class soundScript : MonoBehaviour
{
    public GameObject explosion;

    public virtual void OnCollisionEnter(Collision incoming)
    {
        if (incoming.gameObject.tag == "Player")
        {
            UnityEngine.Object.Destroy(gameObject);
            UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
        }
    }

    public static void Main()
    {
    }
}
