using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world: tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
    protected World()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.SetScenes("select", "stage1", "stage2");
        Physics2D.gravity = new Vector2(0f, -9.81f);
        // Input is static: a button left held by the last test would otherwise stay down here.
        foreach (string button in new[] { "Jump", "Fire3", "Submit" })
        {
            Input.SetButton(button, false);
        }
        Input.SetAxis("Horizontal", 0f);
        Input.SetAxis("Vertical", 0f);
    }

    public void Dispose()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Runs round(seconds / dt) frames, so Run(0.1f) plays 5 frames even if the float quotient
    /// lands just under 5.
    /// </summary>
    protected static void Run(float seconds, float dt = 0.02f)
    {
        for (int frame = 0; frame < Math.Round(seconds / dt); frame++)
        {
            Engine.Frame(dt);
        }
    }

    // What the frames played, as the stand-in prints each sound.
    protected static string Sounds(Action frames)
    {
        TextWriter console = Console.Out;
        StringWriter played = new StringWriter();
        Console.SetOut(played);
        frames();
        Console.SetOut(console);
        return played.ToString();
    }
}
