using System;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the stand-in's static state (PlayerPrefs, the scene), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean state with the menu loaded by the example's start, as a new player would see it.
public abstract class GameTest
{
    protected GameTest()
    {
        // Cleared before Start so the defaults are written into an empty store, as on a first run.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        BtnClickListner.playBtnAudios = true;
        Program.Key(0);
        Program.Start();
    }

    protected static GameObject Get(string path) => Host.Find(path, true);
    protected static T Get<T>(string path) where T : Component => Get(path).GetComponent<T>();
    protected static void Click(string path, string method) => Program.Click(path, method);
    protected static string Scene => SceneManager.GetActiveScene().name;

    // 播放了哪些声音（替身把声音写到标准错误）
    protected static string Sounds(Action play)
    {
        TextWriter error = Console.Error;
        StringWriter heard = new StringWriter();
        Console.SetError(heard);
        try
        {
            play();
        }
        finally
        {
            // Restored in finally so that a throwing action cannot leave later tests writing into
            // this capture.
            Console.SetError(error);
        }
        return heard.ToString();
    }
}
