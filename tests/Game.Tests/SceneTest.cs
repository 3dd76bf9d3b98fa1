using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts from an empty scene: the engine stand-in is static.</summary>
public abstract class SceneTest
{
    protected SceneTest() { PlayerLoop.Reset(); }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < (int)Math.Round(seconds / 0.02f); i++) PlayerLoop.Step(0.02f);
    }

    /// <summary>An inactive object with the given scripts, to set up before SetActive(true).</summary>
    protected static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected static GameObject Tagged(string tag)
    {
        return new GameObject(tag) { tag = tag };
    }
}
