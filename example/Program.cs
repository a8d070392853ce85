/*
 * The host's part of the game, what Unity's player does with the scenes: it loads the scene named
 * by the first argument (default Splash), builds each scene in code when it loads (Scenes.cs), runs
 * frames, and reads typed lines, one action each:
 *   click NAME [N]   the N-th (default 1st) active object of that name is clicked: a UI Button's
 *                    onClick, else its OnMouseDown and OnClick messages (where its collider is on)
 *   wait SECONDS     frames run for that long in game time
 *   key NAME         the key (for example Escape) is held for one frame
 *   quit             OnApplicationQuit, then exit; the end of the input does the same
 * After each action it prints what changed on the objects of the scene (shown or hidden, moved,
 * text, sprite, what they hold), standing in for the screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Launch(args.Length > 0 ? args[0] : "Splash");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Do(line))
        {
        }
        Host.Quit();
    }
}

public static class Host
{
    internal static List<GameObject> built = new List<GameObject>();
    static Dictionary<GameObject, string> seen = new Dictionary<GameObject, string>();

    public static void Launch(string scene)
    {
        SceneManager.sceneLoaded += (loaded, mode) =>
        {
            Console.WriteLine("Scene loaded: " + loaded.name);
            built.RemoveAll(go => go == null);
            Scenes.Build(loaded.name);
            foreach (GameObject go in built)
                seen[go] = Describe(go);
        };
        SceneManager.LoadScene(scene);
        Run(1);
    }

    /// <summary>Carries out one typed line; false when it is quit.</summary>
    public static bool Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        string rest = string.Join(" ", words.Skip(1));
        if (words[0] == "quit")
            return false;
        if (words[0] == "click" && words.Length > 1)
        {
            int n = 1;
            if (words.Length > 2 && int.TryParse(words.Last(), out n))
                rest = string.Join(" ", words.Skip(1).Take(words.Length - 2));
            else
                n = 1;
            Click(rest, n);
            Run(1);
        }
        else if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            Run((int)Math.Round(seconds / Engine.Step));
        else if (words[0] == "key" && Enum.TryParse(rest, out KeyCode key))
        {
            Engine.Frame(key);
            Report();
        }
        else
            Console.WriteLine("Unknown line: " + line);
        return true;
    }

    public static void Quit()
    {
        Engine.Quit();
    }

    static void Click(string name, int n)
    {
        GameObject target = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == name).Skip(n - 1).FirstOrDefault();
        Button button = target == null ? null : target.GetComponent<Button>();
        Collider2D collider = target == null ? null : target.GetComponent<Collider2D>();
        if (button != null && button.enabled)
            button.onClick.Invoke();
        else if (collider != null && collider.enabled)
        {
            Engine.SendMessage(target, "OnMouseDown");
            Engine.SendMessage(target, "OnClick");
        }
        else
            Console.WriteLine(target == null ? "Nothing active is named " + name : name + " cannot be clicked now");
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame();
        Report();
    }

    static void Report()
    {
        foreach (GameObject go in built.ToList())
        {
            string now = go == null ? null : Describe(go);
            if (now != null && (!seen.TryGetValue(go, out string before) || before != now))
                Console.WriteLine("  " + go.name + ": " + now);
            seen[go] = now;
        }
    }

    static string Describe(GameObject go)
    {
        Vector3 p = go.transform.position;
        string d = (go.activeSelf ? "shown" : "hidden") + FormattableString.Invariant($" at ({p.x:0.##}, {p.y:0.##})");
        Text text = go.GetComponent<Text>();
        if (text != null)
            d += ", text \"" + text.text + "\"";
        Image image = go.GetComponent<Image>();
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        if (image != null || renderer != null)
        {
            Sprite sprite = image != null ? image.sprite : renderer.sprite;
            d += ", sprite " + (sprite == null ? "none" : string.IsNullOrEmpty(sprite.name) ? "image" : sprite.name);
        }
        string held = string.Join(", ", go.transform.Cast<Transform>().Where(c => c.name.EndsWith("(Clone)")).Select(c => c.name));
        return held == "" ? d : d + ", holds " + held;
    }
}
