using UnityEngine;
using Xunit;
using static Program;

// The engine stand-in is static: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Program.Setup();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    // A GameManager with effect prefabs Effect0 to Effect2 and two music tracks.
    protected static GameManager Manager()
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.effects = new[] { new GameObject("Effect0"), new GameObject("Effect1"), new GameObject("Effect2") };
        manager.myMusic = manager.gameObject.AddComponent<AudioSource>();
        manager.tracks = new[] { new AudioClip(), new AudioClip() };
        return manager;
    }

    // A solid box that the physics moves and reports.
    protected static GameObject Body(string name, float x, float y, float z)
    {
        GameObject body = Make(name, x, y, z);
        body.AddComponent<Collider>();
        body.AddComponent<Rigidbody>();
        return body;
    }

    protected static GameObject Player(float x, float y, float z)
    {
        GameObject player = Make("Ren", x, y, z);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        return player;
    }

    // Freezer doors, shut at x -1 and 1, open at -3 and 3.
    protected static E1_FreeezerDoors Doors()
    {
        E1_FreeezerDoors doors = Make("FreezerDoors").AddComponent<E1_FreeezerDoors>();
        doors.Door1 = Make("Door1", -1).transform;
        doors.Door2 = Make("Door2", 1).transform;
        doors.Door1PosOrig = Make("Door1PosOrig", -1).transform;
        doors.Door2PosOrig = Make("Door2PosOrig", 1).transform;
        doors.Door1PosOpen = Make("Door1PosOpen", -3).transform;
        doors.Door2PosOpen = Make("Door2PosOpen", 3).transform;
        doors.SlideDoorSound = doors.gameObject.AddComponent<AudioSource>();
        return doors;
    }

    protected static T Trigger<T>(string name, float x, float y, float z) where T : Component, new()
    {
        GameObject trigger = Make(name, x, y, z);
        trigger.AddComponent<Collider>().isTrigger = true;
        return trigger.AddComponent<T>();
    }
}
