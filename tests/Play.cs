/*
 * Lets tests start a scene in GameHost and read what each batch of commands printed, with saved
 * preferences kept in a temporary file.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene in the host and plays typed commands, keeping what the host printed.</summary>
public class Play
{
    readonly StringWriter printed = new StringWriter();
    readonly GameHost host;

    /// <summary>
    /// This runs before the first Play builds a host, so the tests never use the default
    /// preferences file.
    /// </summary>
    static Play() => PlayerPrefs.path = Path.GetTempFileName();

    public Play(int scene)
    {
        host = new GameHost(printed);
        host.Start(scene);
    }

    public string Do(params string[] commands)
    {
        // Clearing the buffer first means the returned text holds only this call's output.
        printed.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            host.Execute(command);
        }
        return printed.ToString();
    }

    public bool Stopped => host.Stopped;

    public static GameObject Find(string name) => GameHost.Find(name);
}
