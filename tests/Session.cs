using System;
using System.IO;
using UnityEngine;
using Xunit;
using static System.FormattableString;

// The engine and the game keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new player, fed commands as a person types them, with what it prints.</summary>
public class Session
{
    private readonly StringWriter output = new StringWriter();
    private readonly Player player;

    public Session(params string[] commands)
    {
        Console.SetOut(output);
        // The ranking boards stand in for a server that lasts the whole run; each session is a run.
        QuickRanking.boards.Clear();
        QuickRanking.latency = 0;
        player = new Player();
        Run(commands);
    }

    /// <summary>A new player past the logo, at the title.</summary>
    public static Session AtTitle()
    {
        return new Session("wait 240");
    }

    /// <summary>A new player past the title, into the scene of the button tapped there.</summary>
    public static Session Enter(string button)
    {
        Session s = AtTitle();
        s.Click(button);
        s.Run("wait 105");
        return s;
    }

    public string Printed => output.ToString();

    /// <summary>Runs the commands and gives what they printed.</summary>
    public string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) player.Run(command);
        return output.ToString().Substring(from);
    }

    /// <summary>A tap on the named object's position.</summary>
    public string Click(string name)
    {
        return Click(GameObject.Find(name));
    }

    public string Click(GameObject target)
    {
        Vector3 p = target.transform.position;
        return Run(Invariant($"click {p.x} {p.y}"));
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
