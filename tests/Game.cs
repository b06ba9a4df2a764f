using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share the engine's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world and loads the example's scenes as Unity would.
/// </summary>
public abstract class Game
{
    protected Game()
    {
        Host.Reset();
        Scenes.Register();
    }

    // The race after its first 0.3 s, when the body trigger has found the timer and the bike.
    protected static Race LoadRace(int level = 0)
    {
        PlayerPrefs.SetInt("Level Selected", level);
        SceneManager.LoadScene("scene2");
        Host.Step(0.02f);
        Scenes.Play(0.3f);
        return Race.current;
    }

    protected static Shop LoadShop()
    {
        SceneManager.LoadScene("Main Menu");
        Host.Step(0.02f);
        Scenes.Play(0.02f);
        return Shop.current;
    }

    protected static void Hit(Race race, Collider other)
    {
        race.trigger.gameObject.SendMessage("OnTriggerEnter", other);
    }

    protected static void PassCheckpoint(Race race)
    {
        race.checkpoint.gameObject.SendMessage("OnTriggerEnter", race.rider);
        race.bike.transform.position = new Vector3(80, 0, 0);
    }

    // Both lives lost: the second crash comes after the respawn frame.
    protected static void CrashTwice(Race race)
    {
        Hit(race, race.ground);
        Scenes.Play(0.02f);
        Hit(race, race.ground);
    }

    // How many times the line was logged while the action ran.
    protected static int Logged(string line, Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        string text = log.ToString();
        return (text.Length - text.Replace(line, "").Length) / line.Length;
    }
}
