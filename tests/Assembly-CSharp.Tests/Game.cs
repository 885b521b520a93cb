using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host example does: a new engine, the scene's objects, half a second of frames.
/// </summary>
public static class Game
{
    public static DataSet Start(Action<DataSet> sceneValues = null, string sceneName = Host.DefaultScene)
    {
        Host.StartEngine();
        DataSet ds = Host.LoadScene(sceneName, sceneValues);
        Engine.Run(0.5f);
        return ds;
    }
}
