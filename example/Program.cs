/*
 * Drives the game from standard input: each line is one command, and Run turns it into one of four
 * things: a one-frame input, a message to a scene object, a printout of the scene, or a number of
 * frames to advance. Main opens the PlayerPrefs file first, then registers the scenes and loads
 * scene 0. That way Engine.scenes is filled before Load indexes it, and the scripts' Awake and
 * Start read the saved values. Run reaches the scripts only through static fields. The Input mouse
 * and touch flags and CF2Input.held are set before the frames and cleared after each one, so a tap
 * or fire lasts exactly one frame. Press and Hit reach scripts through SendMessage, and Show reads
 * components back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The host: does the Unity player's part for the game. It loads scene 0, runs frames of 1/50 s
/// and turns typed commands into taps, button presses, gunfire and hits. Its optional argument
/// names the PlayerPrefs file.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
            PlayerPrefs.Open(args[0]);
        Scenes.Register();
        Engine.Load(0);
        string line;
        // Stops at end of input, or when Run reports that a quit command was typed or a script
        // called Application.Quit.
        while ((line = Console.ReadLine()) != null && Run(line)) { }
    }

    /// <summary>Carries out one command and the frames after it; false once the game has ended.</summary>
    public static bool Run(string line)
    {
        // A blank line leaves words empty, so FirstOrDefault gives null, the default branch prints
        // the usage, and one frame still runs.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            switch (words.FirstOrDefault())
            {
                case "show": Show(); break;
                case "click": Input.mouseButton[0] = true; break;
                case "touch": Input.touchCount = int.Parse(words[1]); break;
                // The fourth word is optional: "press X M 3" passes 3, while "press X M" passes
                // null.
                case "press": Press(words[1], words[2], words.Length > 3 ? int.Parse(words[3]) : null); break;
                case "fire": CF2Input.held = "Fire1"; break;
                case "hit": Hit(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                // Converts seconds to whole frames of Engine.frameTime: 0.5 / 0.02 gives 25
                // frames, and 0.01 rounds to 0 and is raised to 1. Frames are real steps, so with
                // timeScale 0 they pass without moving game time.
                case "wait": frames = Math.Max(1, (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.frameTime)); break;
                // Returns before any frame runs.
                case "quit": return false;
                default: Console.WriteLine("commands: show, click, touch N, press OBJECT METHOD [N], fire, hit DAMAGE, wait SECONDS, quit"); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            // Only a bad or missing number is caught; the command is dropped, but its frame still
            // runs below.
            Console.WriteLine("error: " + line + ": a number is missing or wrong");
        }
        // Stops early when a script quits partway through a wait.
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            Engine.Frame();
            // Clearing after every frame keeps a click, touch or fire to the first frame only.
            Input.mouseButton[0] = false;
            Input.touchCount = 0;
            CF2Input.held = null;
        }
        return !Engine.quit;
    }

    /// <summary>A UI button: calls method on the active object's script that has it.</summary>
    static void Press(string name, string method, int? value)
    {
        // Find matches only active objects of the loaded scene, so a hidden panel's button cannot
        // be pressed.
        GameObject target = GameObject.Find(name);
        if (target == null)
            Console.WriteLine("error: no active object " + name);
        else
            target.SendMessage(method, value);
    }

    /// <summary>What the player's gun does: damage to the nearest active zombie.</summary>
    static void Hit(float damage)
    {
        GameObject player = GameObject.FindWithTag("Player");
        Vector3 from = player == null ? new Vector3() : player.transform.position;
        // Picks the flesh-tagged object nearest in straight distance. OrderBy is stable, so ties
        // go to the object earlier in the scene list. With no player, distances are measured from
        // the origin.
        GameObject target = GameObject.FindGameObjectsWithTag("flesh").OrderBy(o => Vector3.Distance(o.transform.position, from)).FirstOrDefault();
        if (target == null)
            Console.WriteLine("nothing to hit");
        else
            target.SendMessage("Damage", damage);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.scenes[Application.loadedLevel].name + ", timeScale " + Time.timeScale);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            List<string> parts = new List<string> { o.name };
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            Animator animator = o.GetComponent<Animator>();
            if (text != null)
                parts.Add("text \"" + text.text + "\"");
            if (image != null)
                parts.Add("fill " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) + (image.sprite == null ? "" : ", sprite " + image.sprite.name));
            // Lists the bools set true; TrimEnd drops the space left when none is, giving just
            // "animated".
            if (animator != null && animator.enabled)
                parts.Add(("animated " + string.Join(" ", animator.bools.Where(b => b.Value).Select(b => b.Key))).TrimEnd());
            if (o.GetComponent<NavMeshAgent>() != null || o.CompareTag("Player"))
                parts.Add("at " + o.transform.position);
            Console.WriteLine("  " + string.Join(", ", parts));
        }
        // drawn holds the last frame's textures, possibly repeated, hence Distinct.
        if (Engine.drawn.Any())
            Console.WriteLine("drawn: " + string.Join(", ", Engine.drawn.Distinct()));
        Console.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }
}
