// Stand-in for the analytics and leaderboard plug-in: no network. It prints the screens logged
// and keeps the best score sent for each level while the program runs.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    readonly SortedDictionary<int, int> best = new SortedDictionary<int, int>();

    /// <summary>The first one lives on across scenes, as the plug-in's object does; later ones go.</summary>
    void Awake()
    {
        if (instance && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LogScreen(string title) => Engine.Out.WriteLine("analytics: screen " + title);

    /// <summary>1 sends a level's score (the best is kept); 2 prints that level's board.</summary>
    public void highScoreIslemleri(int islem, int level, int score)
    {
        if (islem == 1)
        {
            if (!best.TryGetValue(level, out int b) || score > b) best[level] = score;
            Engine.Out.WriteLine("leaderboard: level " + level + " sent " + score);
        }
        else if (islem == 2)
            Engine.Out.WriteLine("leaderboard: level " + level + ": " +
                (best.TryGetValue(level, out int b) ? "best " + b : "no scores yet"));
    }
}
