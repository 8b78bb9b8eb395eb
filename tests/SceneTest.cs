using UnityEngine;
using Xunit;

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
}
