using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The stand-in's world is static, as Unity's is: each test starts from an empty scene.
public abstract class SceneTest
{
    protected SceneTest()
    {
        // Each test gets a new instance, so every test starts from a reset engine.
        Engine.Reset();
    }

    /// <summary>
    /// At the default 0.25 per frame, 8 frames is 2 and 2 frames is 0.5.
    /// </summary>
    protected static void RunFrames(int count, float deltaTime = 0.25f)
    {
        for (int i = 0; i < count; i++)
            Engine.Update(deltaTime);
    }
}
