using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example anew on a clean state: no objects, no PlayerPrefs, a fixed random
/// seed, and what the game prints captured.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        foreach (GameObject gameObject in Engine.Objects.ToList())
        {
            Object.Destroy(gameObject);
        }
        PlayerPrefs.DeleteAll();
        Random.InitState(1);
        System.Console.SetOut(output);
        Host.Start();
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected int Printed(string line)
    {
        return Regex.Matches(Output, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
    }

    protected static GameObject Named(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static T Find<T>() where T : Component
    {
        return Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// Accepts the privacy policy and plays the given level.
    /// </summary>
    protected static void PlayLevel(int level)
    {
        Run("click MenuScript.acceptPrivacyPolicyButton");
        PlayerPrefs.SetInt("currentLevel", level);
        Run("click MenuScript.Play");
    }

    protected static Transform Player
    {
        get { return Find<PlayerMovement>().transform; }
    }

    /// <summary>
    /// Puts the running cube at z on the ground of its lane.
    /// </summary>
    protected static void PlaceAt(float z)
    {
        Player.position = new Vector3(Player.position.x, 0.5f, z);
    }
}
