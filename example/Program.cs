// The start: loads the game's scene on the stand-in for the Unity engine and plays it from typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads one command per line, runs frames with the matching input set, then prints either the
/// screen or the reason the command was refused.
/// </summary>
public static class Program
{
    /// <summary>
    /// Total frames run since start, shown on the first screen line.
    /// </summary>
    static int frame;
    static bool quit;

    public static void Main(string[] args)
    {
        // Quitting stops both the command loop and any frames still pending in Frames.
        Application.quitting += () => quit = true;
        GameScene.Load(args.Contains("--dev"));
        Console.WriteLine("Commands: hold KEY... N | press KEY | click X Y | button NAME | wait N");
        // One frame runs first so every Start method runs before the first screen is printed.
        Frames(1);
        Console.WriteLine(Screen());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string refusal = Run(words);
            // Run returns null when it ran something, and only then is the screen printed.
            Console.WriteLine(refusal ?? Screen());
        }
    }

    // Runs one command; says why when it runs nothing.
    static string Run(string[] words)
    {
        List<KeyCode> keys = new List<KeyCode>();
        // For hold, the last word is the frame count and is skipped. Words that do not start with
        // a letter or name no KeyCode are dropped. For example, "hold W D 30" gives the keys W and
        // D.
        foreach (string word in words.Skip(1).SkipLast(words[0] == "hold" ? 1 : 0))
        {
            if (char.IsLetter(word[0]) && Enum.TryParse(word, true, out KeyCode key)) keys.Add(key);
        }
        // Words that are not integers become -1, which the non-negative guards below reject.
        // numbers[0] is words[1].
        int[] numbers = words.Skip(1).Select(w => int.TryParse(w, out int n) ? n : -1).ToArray();
        switch (words[0])
        {
            // Every word between hold and the count must parse as a key. "hold W D 30" has length
            // 4, 2 keys, and a count of 30.
            case "hold" when words.Length > 2 && keys.Count == words.Length - 2 && numbers[^1] >= 0:
                Input.held.UnionWith(keys);
                Frames(numbers[^1]);
                // Clearing held releases the keys after the run, so they don't stay pressed into
                // the next command.
                Input.held.Clear();
                return null;
            case "press" when words.Length == 2 && keys.Count == 1:
                // A press counts as gone down and held for one frame. RunFrame clears down at the
                // end of that frame.
                Input.down.Add(keys[0]);
                Input.held.Add(keys[0]);
                Frames(1);
                Input.held.Clear();
                return null;
            case "click" when words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
                Input.mousePosition = new Vector3(x, y);
                // RunFrame resets leftButtonDown after the frame, while mousePosition keeps its
                // value.
                Input.leftButtonDown = true;
                Frames(1);
                return null;
            case "button" when words.Length == 2:
                // Find only returns active objects, so a button on a hidden panel gets the "No
                // button" reply.
                Button button = GameObject.Find(words[1])?.GetComponent<Button>();
                if (button == null) return "No button " + words[1] + " is shown.";
                if (!button.interactable) return words[1] + " is locked.";
                button.onClick();
                Frames(1);
                return null;
            case "wait" when words.Length == 2 && numbers[0] >= 0:
                Frames(numbers[0]);
                return null;
        }
        return "Unknown command: " + string.Join(' ', words);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !quit; i++, frame++) Application.RunFrame();
    }

    static string Screen()
    {
        if (quit) return "The game quit.";
        // Screen expects MainPanel and Player to be found active.
        Color colour = GameObject.Find("MainPanel").GetComponent<Image>().color;
        List<string> lines = new List<string>
        {
            $"frame {frame} | panels: {string.Join(", ", GameScene.Panels.Where(p => GameObject.Find(p) != null))} | main panel colour {colour.r:0.##} {colour.g:0.##} {colour.b:0.##} {colour.a:0.##}",
            string.Join(" | ", UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name + ": " + t.text)),
            "buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name + (b.interactable ? "" : " (locked)"))),
        };
        GameObject player = GameObject.Find("Player");
        SpriteRenderer sprite = player.GetComponent<SpriteRenderer>();
        // A disabled sprite reads as gone, and an alpha below 1 reads as flashing.
        lines.Add("player " + (sprite.enabled ? Where(player) + (sprite.color.a < 1 ? " flashing" : "") : "gone"));
        foreach ((string tag, string label) in new[] { ("Enemy", "enemies"), ("hurtEnemy", "bullets"), ("EnemyBullet", "enemy bullets"), ("Coin", "coins"), ("Barrier", "walls") })
        {
            // Only objects whose SpriteRenderer is enabled are listed.
            lines.Add(label + ": " + string.Join(" ", GameObject.FindGameObjectsWithTag(tag).Where(o => o.GetComponent<SpriteRenderer>().enabled).Select(Where)));
        }
        return string.Join(Environment.NewLine, lines);
    }

    static string Where(GameObject o)
    {
        // Positions are printed with one decimal place.
        return $"({o.transform.position.x:0.0}, {o.transform.position.y:0.0})";
    }
}
