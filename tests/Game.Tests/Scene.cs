using System;
using System.Threading;
using UnityEngine;

/// <summary>Does the engine's part for a test: a fresh stand-in, objects built as a scene would hold them, frames.</summary>
public abstract class Scene
{
    protected Scene()
    {
        EngineLoop.Reset();
        Debug.Echo = false;
        AdService.Reset();
    }

    protected static T Add<T>(string name = "Object", GameObject parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    protected static void Step(int frames = 1, float deltaTime = 0.1f)
    {
        for (int i = 0; i < frames; i++) EngineLoop.Step(deltaTime);
    }

    /// <summary>Steps frames until the condition holds, waiting a little real time for network answers.</summary>
    protected static void StepUntil(Func<bool> condition, int maxFrames = 300)
    {
        for (int i = 0; i < maxFrames && !condition(); i++) { EngineLoop.Step(0.1f); Thread.Sleep(5); }
        if (!condition()) throw new TimeoutException("condition not reached");
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        if (Vector3.Distance(expected, actual) > 1e-3f) throw new Xunit.Sdk.XunitException("expected " + expected + " but was " + actual);
    }

    protected static bool Logged(string text) { return Debug.Lines.Exists(l => l.Contains(text)); }
}
