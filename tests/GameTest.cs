using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine and profile, with the example's scenes registered.
public abstract class GameTest
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "slots-tests", "playerprefs.txt"));
        // The game's HTTP requests go to the content-server stand-in on this machine.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ContentServer.Port);
    }

    protected GameTest()
    {
        Host.Reset();
        Scenes.Register();
        AndroidManager.Instance.answersPaid = false;
        rullrec.inapp_success = false;
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static TextMesh Text(string name) { return Find(name).GetComponent<TextMesh>(); }
    protected static float Coins { get { return PlayerPrefs.GetFloat("Coins"); } }

    protected static void Open(string scene)
    {
        Application.LoadLevel(scene);
        Host.Frame();
        Host.Frame();
    }

    // A profile whose daily offers are all taken, so the lobby opens no pop-up.
    protected static void Profile(float coins, int level = 1)
    {
        PlayerPrefs.SetFloat("Coins", coins);
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetFloat("ExperienceToLevel", 1000);
        PlayerPrefs.SetString("BonusTime1", DateTime.Now.AddMinutes(60).Ticks.ToString());
        PlayerPrefs.SetInt("DallyTime", DateTime.Now.Day);
        PlayerPrefs.SetInt("TripleChance", DateTime.Now.Day);
        PlayerPrefs.SetInt("FunCheck", 1);
        PlayerPrefs.SetString("BigSale", "done");
    }

    protected static void Lobby(float coins = 1000, int level = 1)
    {
        Profile(coins, level);
        OpenLobby();
    }

    // The lobby, once its Start has made the profile object.
    protected static void OpenLobby()
    {
        Open("Lobby");
        Host.Play(0.2f);
    }

    // From the lobby into the slot machine, as the player goes.
    protected static VegasSlots EnterSlots(float coins = 1000, int level = 1)
    {
        Lobby(coins, level);
        Host.Tap(Find("slot_number1"));
        Host.Frame();
        return Find("Slot Machine").GetComponent<VegasSlots>();
    }

    protected static bool Logged(string text) { return Host.Log.Exists(line => line.Contains(text)); }

    protected static void Unpaid(string product) { Assert.True(Logged("Buy " + product + ": unpaid")); }
}
