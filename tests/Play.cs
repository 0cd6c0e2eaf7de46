/*
 * Drives the game by text commands for the tests. Each Play gets its own Session writing into a
 * private StringWriter, its own temporary preferences file and random seed 7, and then runs the
 * given commands in order. Screen returns only what later commands print. Parallel runs are turned
 * off because PlayerPrefs.path and the add lists are static and shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the start, as a player types it, on preferences of its own.</summary>
public class Play
{
    readonly StringWriter output = new StringWriter();
    public readonly Session session;

    public Play(params string[] commands)
    {
        session = new Session(output);
        // The new file name means preferences saved by earlier tests are never read back.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        UnityEngine.Random.InitState(7);
        Do(commands);
    }

    public add controller => session.controller;

    public Play Do(params string[] commands)
    {
        foreach (var command in commands) session.Run(command);
        return this;
    }

    /// <summary>What the commands print, from here on.</summary>
    public string Screen(params string[] commands)
    {
        // Clearing the buffer before running limits the returned text to these commands.
        output.GetStringBuilder().Clear();
        Do(commands);
        return output.ToString();
    }

    public static bool Has(float x, float y, float z) => add.playerInventory.Contains(new Vector3(x, y, z));

    public static GameObject BlockAt(float x, float y, float z) =>
        GameObject.FindGameObjectsWithTag("clone").FirstOrDefault(o => o.transform.position == new Vector3(x, y, z));

    /// <summary>
    /// Marker names are looked up in the session's marker table first, and any other name goes
    /// through GameObject.Find.
    /// </summary>
    public Vector3 At(string name) => session.scene.markers.TryGetValue(name, out var o) ? o.transform.position : GameObject.Find(name).transform.position;
}
