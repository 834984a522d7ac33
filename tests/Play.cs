using System;
using System.IO;
using UnityEngine;

/// <summary>Starts the game as the example does, in a new save folder, and reads back what it printed.</summary>
static class Play
{
    public static StringWriter Log;

    public static string NewFolder() => Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());

    /// <summary>As Program.Start, with room to set the host up before the scene is built, or the scene before its first frame.</summary>
    public static string Start(string saveFolder = null, Action beforeBuild = null, Action beforeFrame = null)
    {
        saveFolder = saveFolder ?? NewFolder();
        Log = new StringWriter();
        Console.SetOut(Log);
        Host.Reset(saveFolder);
        beforeBuild?.Invoke();
        Program.Build();
        beforeFrame?.Invoke();
        Host.Frame();
        return saveFolder;
    }

    /// <summary>As the host sends a tap or a button click: SendMessage, then a frame.</summary>
    public static void Send(string target, string method, object value = null)
    {
        GameObject.Find(target).SendMessage(method, value);
        Host.Frame();
    }

    public static T Get<T>(string target) => GameObject.Find(target).GetComponent<T>();

    /// <summary>How many times the text has been printed since the last call.</summary>
    public static int Count(string text)
    {
        string log = Log.ToString();
        Log.GetStringBuilder().Clear();
        int n = 0;
        for (int i = log.IndexOf(text); i >= 0; i = log.IndexOf(text, i + text.Length)) n++;
        return n;
    }
}
