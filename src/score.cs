/*
 * Keeps the static running score. The update method, run every 0.01 s, writes it to guiText and
 * raises it only while the time scale exceeds 0.9, so pausing stops both.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class score : MonoBehaviour
{
    [NonSerialized]
    public static float Score;

    public virtual void Start()
    {
        score.Score = 0f;
        InvokeRepeating("update", 0f, 0.01f);
    }

    public virtual void update()
    {
        if (Time.timeScale > 0.9f)
        {
            guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("SCORE : ", Mathf.RoundToInt(score.Score)), "   ");
            // Adds 0.02 plus the last frame's deltaTime per tick, not per frame.
            score.Score += 0.02f + Time.deltaTime;
        }
    }

    public static void Main()
    {
    }
}
