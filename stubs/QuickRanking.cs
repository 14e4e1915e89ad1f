// Stand-in for the ranking asset's QuickRanking: only the members that src/ calls. A static
// in-memory store, one board per class name, stands in for its server for the whole run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class QuickRanking : MonoBehaviour
{
    internal static readonly Dictionary<string, List<(string name, int score)>> boards =
        new Dictionary<string, List<(string name, int score)>>();
    public static QuickRanking Instance { get; private set; }
    public string rankingClassName;
    public int PlayerCount { get; private set; }
    private string rankingText = "";
    /// <summary>Frames before a fetch's reply lands, as on a slow connection; 0 answers at once.</summary>
    internal static int latency;
    private readonly List<(int frames, Action reply)> pending = new List<(int frames, Action reply)>();

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>Takes the board's top 10, highest score first.</summary>
    public void FetchRanking(Action callback)
    {
        string text = string.Join("\n", Board().OrderByDescending(e => e.score).Take(10)
            .Select((e, i) => (i + 1) + ". " + e.name + " " + e.score));
        Action reply = () => { rankingText = text; callback?.Invoke(); };
        if (latency == 0) reply();
        else pending.Add((latency, reply));
    }

    /// <summary>Lands each reply whose frames have run out.</summary>
    void Update()
    {
        for (int i = 0; i < pending.Count; i++) pending[i] = (pending[i].frames - 1, pending[i].reply);
        List<(int frames, Action reply)> due = pending.FindAll(p => p.frames == 0);
        pending.RemoveAll(p => p.frames == 0);
        due.ForEach(p => p.reply());
    }

    /// <summary>The ranking that the last fetch took, a line per entry.</summary>
    public string GetRankingByText()
    {
        return rankingText;
    }

    public void SaveRanking(string name, int score, Action callback)
    {
        Board().Add((name, score));
        callback?.Invoke();
    }

    public void FetchPlayerCount(Action callback)
    {
        PlayerCount = Board().Count;
        callback?.Invoke();
    }

    private List<(string name, int score)> Board()
    {
        if (!boards.ContainsKey(rankingClassName)) boards[rankingClassName] = new List<(string name, int score)>();
        return boards[rankingClassName];
    }
}
