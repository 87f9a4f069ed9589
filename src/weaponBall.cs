/*
 * Moves its object forward at speed units per second, 500 by default, and destroys it once it
 * passes x 8.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class weaponBall : MonoBehaviour
{
    public float speed;

    public weaponBall()
    {
        speed = 500;
    }

    public virtual void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        if (transform.position.x > 8)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public static void Main()
    {
    }
}
