// Plays the Unity player's part: registers the levels, builds in code what their scenes would hold,
// loads level 0, runs the frame loop, turns typed commands into clicks and key presses, and prints the row.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each inner array is one level, indexed as Application.LoadLevel counts them, listing its
    /// blocks' scripts from the leftmost place; Build puts entry i at x = i.
    /// </summary>
    static readonly Type[][] levels =
    {
        new[] { typeof(NormalGuy), typeof(RaiseMeUp), typeof(NormalGuy) },
        new[] { typeof(KnockDownNeighbors), typeof(Shielded), typeof(ReverseNeighbors), typeof(TimerGuy), typeof(NormalGuy) },
        new[] { typeof(PairToggle), typeof(OldShielded), typeof(PairToggle), typeof(SecondRaiseMeUp), typeof(SecondKDNeighbors), typeof(SecondRevNeighbors) }
    };

    public static void Main()
    {
        Start();
        string line;
        // ReadLine gives null at the end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        // Clearing first keeps the level count at three when Start runs more than once in a
        // process, as each test's constructor does.
        Engine.levels.Clear();
        foreach (Type[] kinds in levels)
        {
            // The foreach variable is a new one in each pass, so each lambda builds its own
            // level's array.
            Engine.levels.Add(() => Build(kinds));
        }
        // LoadLevel only records the index; Run's 30 frames (0.5 / (1/60)) build level 0 at the
        // end of the first and run its Start and Update calls in the rest.
        Application.LoadLevel(0);
        Engine.Run(0.5f);
        Print();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int place;
        float seconds;
        // A place outside the current row, a non-number or a wrong word count falls through to the
        // usage line.
        if (words.Length == 2 && words[0] == "click" && int.TryParse(words[1], out place) && place >= 0 && place < Row().Length)
        {
            // Click only queues the block; its OnMouseDown messages are sent in the first frame of
            // the run below.
            Engine.Click(Row()[place]);
        }
        else if (words.Length == 2 && words[0] == "key")
        {
            Engine.Press(words[1]);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // InvariantCulture makes "0.5" parse the same under any system locale.
            Engine.Run(seconds);
        }
        else
        {
            Console.WriteLine("commands: click N (N is a place, 0 the leftmost) | key K (a to l, space, 1, 2, r) | wait S (seconds)");
            // A rejected line runs no frames and prints no row.
            return;
        }
        Engine.Run(0.5f);
        Print();
    }

    // The blocks by place, as the main camera's Objects holds them.
    public static GameObject[] Row()
    {
        return Camera.main.GetComponent<Objects>().ObjectList;
    }

    static void Print()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        GameObject[] row = Row();
        for (int i = 0; i < row.Length; i++)
        {
            // Build adds Click first and the level's script second, and this index takes the
            // second MonoBehaviour as the block's kind.
            MonoBehaviour kind = row[i].GetComponents<MonoBehaviour>()[1];
            string shows = "";
            if (kind is TimerGuy)
            {
                shows = "turns " + row[i].GetComponentInChildren<Text>().text;
            }
            else if (kind is Shielded)
            {
                shows = string.Join(" ", new[] { "Shield", "BrokenShield" }.Where(icon => row[i].transform.Find(icon).gameObject.activeSelf));
            }
            else if (kind is OldShielded)
            {
                shows = "material " + row[i].GetComponent<MeshRenderer>().material.name;
            }
            string state = row[i].GetComponent<Click>().standing ? "up" : "down";
            // A raised NormalGuy at place 0 with y 2 prints "0 NormalGuy up 2.00"; TrimEnd drops
            // the trailing space when shows is empty.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3:0.00} {4}", i, kind.GetType().Name, state, row[i].transform.position.y, shows).TrimEnd());
        }
    }

    static void Build(Type[] kinds)
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        // These names are what AudioSource.Play prints, which the tests match on.
        foreach (string clip in new[] { "bubble1", "bubble2", "bubble3", "bubble4", "cheers1", "cheers2", "cheers3", "cheers4" })
        {
            camera.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
        }
        camera.AddComponent<Objects>();
        camera.AddComponent<SoundController>();
        camera.AddComponent<Victory>();
        camera.AddComponent<SkipLevels>();
        GameObject music = new GameObject("Music");
        foreach (string clip in new[] { "summer", "getLucky", "power" })
        {
            music.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
        }
        music.AddComponent<MusicController>();
        new GameObject("particles") { tag = "particle" }.AddComponent<ParticleSystem>();
        for (int i = 0; i < kinds.Length; i++)
        {
            GameObject block = new GameObject(kinds[i].Name) { tag = "Block" };
            block.transform.position = new Vector3(i, 0, 0);
            block.AddComponent<Click>();
            block.AddComponent(kinds[i]);
            if (kinds[i] == typeof(Shielded))
            {
                // These child names are what Print and the tests look up with Transform.Find.
                Child(block, "Shield");
                Child(block, "BrokenShield");
            }
            else if (kinds[i] == typeof(TimerGuy))
            {
                Child(block, "Turns").AddComponent<Text>();
            }
            else if (kinds[i] == typeof(OldShielded))
            {
                block.AddComponent<MeshRenderer>();
                // Build runs inside a frame's level load, so this script's Start comes in the next
                // frame, after the materials are set here.
                block.GetComponent<OldShielded>().materials = new[] { new Material { name = "shield" }, new Material { name = "plain" } };
            }
        }
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
