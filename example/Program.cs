// The start: does Unity's part for the game's scripts, on the engine stand-in in stubs/. It starts
// at level 0 and plays frames of 1/60 s; each argument is one thing the player does, then one second
// of play: a key (Space, E, Escape) pressed for a frame, or the name of an object on the screen,
// touched and released over its middle.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Console.WriteLine("level 0");
        Levels.Load(0);
        bool going = true;
        for (int second = 1; going && second <= Math.Max(args.Length, 120); second++)
        {
            if (second <= args.Length) going = Player.Do(args[second - 1]);
            while (going && Player.frames < second * 60)
            {
                going = Player.Frame();
                if (going && second >= args.Length && "scores".Equals(Levels.current) && Time.timeSinceLevelLoad > 0)
                {
                    Console.WriteLine(string.Join("  ", Engine.objects.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null).Select(t => t.text)));
                    return;
                }
            }
            if (going) Console.WriteLine(Player.Shows(second));
        }
    }
}

// What the player does, passed on to the game one frame at a time, as the host does.
public static class Player
{
    public const float Step = 1f / 60;
    public static int frames;

    // One frame, then what the code asked of the host; false once the game has quit or asked for a
    // level that is not in the project.
    public static bool Frame()
    {
        Engine.Frame(Step);
        frames++;
        Input.touches = new Touch[0];
        Input.keysDown.Clear();
        if (Application.urlOpened != null) Console.WriteLine("opened " + Application.urlOpened);
        Application.urlOpened = null;
        if (Application.quitAsked)
        {
            Console.WriteLine("quit");
            return false;
        }
        object level = Application.levelAsked;
        if (level == null) return true;
        Console.WriteLine("level " + level);
        if (Levels.Load(level)) return true;
        Console.WriteLine("level " + level + " is not in the project");
        return false;
    }

    public static bool Do(string action)
    {
        KeyCode key;
        if (Enum.TryParse(action, out key))
        {
            Input.keysDown.Add(key);
            return Frame();
        }
        return Touch(action);
    }

    // A touch begun and ended over the object's middle; it also presses the mouse on it, as a phone does.
    public static bool Touch(string name)
    {
        GameObject o = Engine.objects.FirstOrDefault(x => x.name == name);
        if (o == null)
        {
            Console.WriteLine("no " + name + " on the screen");
            return true;
        }
        Vector2 point = Middle(o);
        Input.mousePosition = point;
        if (o.GetComponent<Collider>() != null) o.SendMessage("OnMouseDown");
        Input.touches = new[] { new Touch { position = point, phase = TouchPhase.Began } };
        if (!Frame()) return false;
        Input.touches = new[] { new Touch { position = point, phase = TouchPhase.Ended } };
        return Frame();
    }

    // The middle of an object on the screen: a GUITexture's inset placed at its position taken as a
    // fraction of the screen, else its position, as the stand-in's camera maps it.
    public static Vector2 Middle(GameObject o)
    {
        Vector3 at = o.transform.position;
        GUITexture gui = o.GetComponent<GUITexture>();
        if (gui == null) return at;
        Rect inset = gui.pixelInset;
        return new Vector2(at.x * Screen.width + inset.x + inset.width / 2, at.y * Screen.height + inset.y + inset.height / 2);
    }

    // What the screen shows: its texts, the hearts and tokens drawn, the boss's health while it lives
    // and the live objects by name.
    public static string Shows(int second)
    {
        string texts = string.Join(" ", Engine.objects.Select(o => o.GetComponent<GUIText>()).Where(t => t != null).Select(t => t.text.Trim()).Distinct());
        string drawn = string.Join(" ", GUI.drawn.GroupBy(d => d.Value.name).Select(g => g.Key + " x" + g.Count()));
        string boss = Engine.objects.Any(o => o.GetComponent<bossBee>() != null) ? "boss health " + bossBee.health + " | " : "";
        string objects = string.Join(", ", Engine.objects.GroupBy(o => o.name).Select(g => g.Key + " " + g.Count()));
        return string.Format("[{0,3}s] {1} | {2} | {3}{4}", second, texts, drawn, boss, objects);
    }
}
