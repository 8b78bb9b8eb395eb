// The start: a console host that plays the Unity player's part. It builds the build's two scenes
// from the game's scripts as their scene files would, holds the input read from standard input and
// runs the frames, printing the scene, the player's position, the ramen and the dialogue text.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A console host for the game's scripts. Setup gives the engine a builder that makes each scene's
/// objects by name, and Main loads scene 0. It then turns each line of standard input into held
/// input, runs that many frames and prints the state after each line. Make and Activate share the
/// toActivate list. Every object stays inactive until the whole scene is wired, and then they all
/// wake together.
/// </summary>
public static class Program
{
    /// <summary>
    /// Objects queued by Make for the next Activate; it is cleared there so that each scene build
    /// starts from an empty list.
    /// </summary>
    static List<GameObject> toActivate = new List<GameObject>();

    // Each line: [count] name name=value ... held for count frames of 1/60 s; "_" stands for a
    // space in a name ("Mouse_X=1").
    public static void Main()
    {
        Setup();
        Engine.Load(0);
        Print();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int count = 1;
            bool counted = words.Length > 0 && int.TryParse(words[0], out count);
            Input.Hold(Array.ConvertAll(counted ? words[1..] : words, word => word.Replace('_', ' ')));
            // At least one frame runs per line, even for "0 W" or an empty line. A quit stops the
            // run partway through the count.
            for (int i = 0; i < Math.Max(count, 1) && !Engine.quit; i++)
            {
                Engine.Frame();
            }
            Print();
        }
    }

    static void Print()
    {
        string scene = Engine.scenes[Application.loadedLevel];
        PlayerSystem player = UnityEngine.Object.FindObjectOfType<PlayerSystem>();
        if (player == null)
        {
            Console.WriteLine(scene);
            return;
        }
        Vector3 p = player.transform.position;
        string text = UnityEngine.Object.FindObjectOfType<MonologueManager>().dialogueText.text;
        Console.WriteLine($"{scene} player=({p.x:0.00}, {p.y:0.00}, {p.z:0.00}) ramen={GameManager.singleton.collectedRamen} text=\"{text}\"");
    }

    public static void Setup()
    {
        Engine.scenes = new[] { "Title", "SuperMarket" };
        // Any scene name other than "Title" builds the supermarket.
        Engine.buildScene = name =>
        {
            if (name == "Title")
            {
                Make("StartGame").AddComponent<StartGame>();
            }
            else
            {
                SuperMarket();
            }
            // Wakes the objects only after every reference between them has been set.
            Activate();
        };
    }

    // An object as a scene file holds it: inactive while the scene is built, so its fields are set
    // before it wakes.
    public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // Deactivated before anything else, so Awake does not run before the caller sets the
        // fields.
        gameObject.SetActive(false);
        gameObject.transform.position = new Vector3(x, y, z);
        if (active)
        {
            toActivate.Add(gameObject);
        }
        return gameObject;
    }

    public static void Activate()
    {
        foreach (GameObject gameObject in toActivate)
        {
            gameObject.SetActive(true);
        }
        toActivate.Clear();
    }

    static void SuperMarket()
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.counterText = Make("RamenCounter").AddComponent<Text>();
        manager.counterTextShadow = Make("RamenCounterShadow").AddComponent<Text>();
        GameObject floor = Make("Floor", 0, -0.5f, 0);
        floor.transform.localScale = new Vector3(40, 1, 40);
        floor.AddComponent<Collider>();

        GameObject ren = Make("Ren", 0, 1, 0);
        ren.tag = "Player";
        ren.transform.localScale = new Vector3(1, 2, 1);
        ren.AddComponent<CharacterController>();
        PlayerSystem player = ren.AddComponent<PlayerSystem>();
        player.PlayerCamera = Make("PlayerCamera", 0, 1.7f, 0).transform;
        player.CamPos_Norm = Make("CamPos_Norm", 0, 1.7f, 0).transform;
        player.CamPos_Down = Make("CamPos_Down", 0, 1.5f, 0).transform;
        player.MousSensitivity = 2;
        player.mySound = ren.AddComponent<AudioSource>();
        player.footsteps = new[] { new AudioClip(), new AudioClip() };
        ren.AddComponent<FallToDeath>();

        MonologueManager monologue = Make("MonologueManager").AddComponent<MonologueManager>();
        monologue.SecondsBetweenLeters = 0.05f;
        monologue.dialogueText = Make("DialogueText").AddComponent<Text>();
        monologue.dialogueTextShadow = Make("DialogueTextShadow").AddComponent<Text>();
        // Passing active false keeps the text box out of toActivate, so Activate leaves it
        // inactive.
        monologue.TextGUI = Make("TextBox", active: false);
        MonologueTrigger intro = Make("MonologueTrigger").AddComponent<MonologueTrigger>();
        // The flags set here are read by the MonologueTrigger script.
        intro._directly = true;
        intro._onlyonce = true;
        intro.dialogue = new Dialogue { sentences = new[] { "The shelves are empty. Where is all the ramen?", "Something is moving in the freezer aisle." } };

        for (int i = 1; i <= 2; i++)
        {
            // Two cups are placed at z 3 and z 6, each with its model at the same spot.
            GameObject cup = Make("Ramen", 0, 1, 3 * i);
            cup.AddComponent<Collider>().isTrigger = true;
            cup.AddComponent<CollectableScript>().CupModel = Make("CupModel", 0, 1, 3 * i).transform;
        }
        Make("ReStart").AddComponent<ReStart>();
        Make("StopTime").AddComponent<StopTime>();
    }
}
