// The host example: it does Unity's part for the game's scripts on the stand-in engine. It loads
// scene 0, reads one command a line, feeds keys, clicks and the 2D physics messages, runs the
// frames and prints one line of what a player would see after each command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    static bool sQuit;

    public static void Main(string[] args)
    {
        // Invariant culture makes float parsing and the "0.00" formats use a dot on any machine,
        // so "slide MusicVolumeSlider 0.5" reads as one half.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The optional first argument picks the input type that Scenes gives a match's blanket; a
        // word that does not parse prints the usage and exits before any scene is built.
        if (args.Length > 0 && !Enum.TryParse(args[0], out Scenes.sInputType))
        {
            Console.WriteLine("The input type is TypeA, TypeB or TypeC.");
            return;
        }
        // The second argument sets frames a second, and RunFrame advances the clock by
        // 1/sFramesPerSecond each frame (50 gives 0.02 s), so anything below 1 is turned away.
        if (args.Length > 1 && (!int.TryParse(args[1], out Engine.sFramesPerSecond) || Engine.sFramesPerSecond < 1))
        {
            Console.WriteLine("The frames a second are a whole number from 1.");
            return;
        }
        Application.quitting += () => sQuit = true;
        // Load builds scene 0 and ends the frame, so the menu's objects exist and are awake before
        // the first Show.
        Scenes.Load(0);
        Console.WriteLine(Show());
        string line;
        // The loop stops on a quit or at the end of input, where ReadLine gives null.
        while (!sQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Do(line));
        }
    }

    /// <summary>Carries out one command and gives what a player would see, or why it does not fit.</summary>
    public static string Do(string line)
    {
        // Repeated spaces give no empty words; a blank line leaves command null, which matches no
        // branch.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        // "run N keys..." holds the same keys for each of N frames and stops early once sQuit is
        // set. A count that does not parse falls through to the event branches, none of which
        // accept "run".
        if (command == "run" && words.Length > 1 && int.TryParse(words[1], out int frames))
        {
            for (int i = 0; i < frames && !sQuit; i++)
            {
                Engine.RunFrame(words.Skip(2).ToArray());
            }
            return Show();
        }
        // Unstarted scripts get Start before the event, so an object spawned since the last frame
        // is ready before a click or hit reaches it.
        Engine.StartDue();
        // "hit" aims at the spawned ball and "click" at the Menu object; every other command names
        // its target in the second word.
        GameObject target = GameObject.Find(command == "hit" ? "Ball(Clone)" : command == "click" ? "Menu" : words.ElementAtOrDefault(1) ?? "");
        if (target == null)
        {
            return $"Nothing here for: {line}";
        }
        if (command == "hit" && words.Length == 1)
        {
            // The message carries no value, so an OnCollisionEnter2D that takes a parameter
            // receives null.
            target.SendMessage("OnCollisionEnter2D");
        }
        else if (command == "click" && words.Length == 2 && Scenes.sButtons.TryGetValue(words[1], out var click))
        {
            click(target);
        }
        else if (command == "toggle" && words.Length == 2 && Scenes.sToggles.TryGetValue(words[1], out var changed))
        {
            // The toggle flips first and its handler then gets the new state, so two "toggle"
            // commands on one control turn it on and then off.
            Toggle toggle = target.GetComponent<Toggle>();
            toggle.isOn = !toggle.isOn;
            changed(target.GetComponent<OptionsBehaviour>(), toggle.isOn);
        }
        else if (command == "slide" && words.Length == 3 && Scenes.sSliders.TryGetValue(words[1], out var slid) && float.TryParse(words[2], out float value))
        {
            target.GetComponent<Slider>().value = value;
            slid(target.GetComponent<OptionsBehaviour>(), value);
        }
        else if (command == "leave" && words.Length == 3 && float.TryParse(words[2], out float x) && target.GetComponent<Collider2D>() is Collider2D collider)
        {
            // The object keeps its y and moves to the given x, and then each box that exists hears
            // that this collider left it. The menu has neither box.
            target.transform.position = new Vector3(x, target.transform.position.y);
            foreach (Component box in new Component[] { Object.FindObjectOfType<LevelBoxBehaviour>(), Object.FindObjectOfType<ObstacleActiveBoxBehaviour>() })
            {
                if (box != null)
                {
                    box.gameObject.SendMessage("OnTriggerExit2D", collider);
                }
            }
        }
        else
        {
            return $"Nothing here for: {line}";
        }
        // Ending the frame applies the destroys and any scene load the event asked for. For
        // example, "click Challenge" shows scene 1 in the same reply.
        Engine.EndFrame();
        return Show();
    }

    static string Show()
    {
        string seen = $"scene {Scenes.sCurrent}";
        if (Scenes.sCurrent == 0)
        {
            seen += $" | prompt \"{Text("PromptText")}\" | title y {Position("Title").y:0.00} | settings";
            foreach (string key in new[] { "MusicVolume", "SoundVolume" })
            {
                // "-" marks a setting that has never been saved, as opposed to a saved zero.
                seen += $" {key} {(PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key).ToString("0.00") : "-")}";
            }
            foreach (string key in new[] { "MuteSound", "MuteMusic", "StaminaOn", "VsObstacleOn" })
            {
                seen += $" {key} {(PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key).ToString() : "-")}";
            }
        }
        else
        {
            LineRenderer blanket = GameObject.Find("Blanket").GetComponent<LineRenderer>();
            // The blanket is shown at its first, middle and last point: with 21 positions, last is
            // 20 and the middle index is 10.
            int last = blanket.numPositions - 1;
            GameObject ball = GameObject.Find("Ball(Clone)");
            seen += $" | blanket {blanket.GetPosition(0).y:0.00} {blanket.GetPosition(last / 2).y:0.00} {blanket.GetPosition(last).y:0.00}"
                + $" | stamina {Fill("StaminaA"):0.00} {Fill("StaminaB"):0.00}"
                + $" | ball {(ball == null ? "none" : Format(ball.transform.position) + (ball.GetComponent<AudioSource>().isPlaying ? " sound" : " quiet"))}"
                + $" | walls {Object.FindObjectsOfType<WallBehaviour>().Length} fake balls {Object.FindObjectsOfType<FakeBallBehaviour>().Length}"
                + $" | hands {Format(Position("PlayerAHand"))} {Format(Position("PlayerBHand"))}"
                + $" | heads {Angle("PlayerAHead"):0} {Angle("PlayerBHead"):0}";
            // Only the Versus scene builds the score and timer texts.
            if (Scenes.sCurrent == 2)
            {
                seen += $" | score {Text("ScoreA")}:{Text("ScoreB")} timer {Text("Timer")}";
            }
        }
        return seen + $" | background x {Position("ForegroundFirst").x:0.00}";
    }

    /// <summary>
    /// Each helper expects an active object of that name to exist in the current scene.
    /// </summary>
    static Vector3 Position(string name) => GameObject.Find(name).transform.position;
    static string Format(Vector3 position) => $"({position.x:0.00}, {position.y:0.00})";
    static float Angle(string name) => GameObject.Find(name).transform.localRotation.eulerAngles.z;
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;
}
