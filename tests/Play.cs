using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a level as the start does and drives it frame by frame with the player's input.
public abstract class Play
{
    protected Play()
    {
        Time.timeScale = 1;
        Screen.width = 800;
        Screen.height = 480;
        Application.quitAsked = false;
        Application.urlOpened = null;
    }

    // Loads the level and runs its first frame, so that its scripts have started.
    protected static void Load(object level)
    {
        Levels.Load(level);
        Step();
    }

    // The game level with its spawners stopped, so that only the objects a test places meet, past
    // its first tenth of a second, in which the hero does not shoot.
    protected static playerScript LoadQuietGame()
    {
        Levels.Load(1);
        List<GameObject> built = Engine.objects.ToList();
        Step();
        foreach (GameObject o in Engine.objects.Except(built).ToList()) Object.DestroyImmediate(o);
        foreach (GameObject o in built.Where(o => o.name.EndsWith("Generator")))
            o.components.OfType<MonoBehaviour>().First().CancelInvoke("newOne");
        Seconds(0.2f);
        return Script<playerScript>();
    }

    // The prefab that a spawner of the level spawns.
    protected static GameObject Spawned(string generator)
    {
        MonoBehaviour spawner = Find(generator).components.OfType<MonoBehaviour>().First();
        return (GameObject)spawner.GetType().GetField("prefab1").GetValue(spawner);
    }

    protected static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(Player.Step);
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
        }
    }

    protected static void Seconds(float seconds)
    {
        Step((int)(seconds * 60));
    }

    protected static void Press(KeyCode key)
    {
        Input.keysDown.Add(key);
        Step();
    }

    protected static void Touch(string name, TouchPhase phase = TouchPhase.Began)
    {
        Input.touches = new[] { new Touch { position = Player.Middle(Find(name)), phase = phase } };
        Step();
    }

    protected static GameObject Find(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    protected static List<GameObject> All(string name)
    {
        return Engine.objects.Where(o => o.name == name).ToList();
    }

    protected static T Script<T>() where T : Component
    {
        return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    // A clone of a prefab placed in the level, as the scripts instantiate it.
    protected static GameObject Place(GameObject prefab, float x = 0, float y = 1)
    {
        return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }
}
