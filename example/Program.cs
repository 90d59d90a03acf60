using System;
using UnityEngine;

// Starts the game as the host would and plays it as a player does: from the title (through the
// daily reward on a first start) to the lobby, into the slot machine, then several spins.
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("Title");
        Host.Frame();
        Host.Play(5.5f);
        if (Application.loadedLevelName == "Dally")
        {
            Host.Play(2.5f);
            for (int i = 0; i < 2; i++)
            {
                Host.Tap(GameObject.Find("dally"));
                Host.Tap(GameObject.Find("ok"));
            }
            Host.Tap(GameObject.Find("dally"));
            Host.Tap(GameObject.Find("cancel"));
        }
        else
            Host.Play(1);
        Host.Play(0.5f);
        Console.WriteLine("Lobby: coins " + GameObject.Find("cointext").GetComponent<TextMesh>().text + ", level " + GameObject.Find("leveltext").GetComponent<TextMesh>().text);
        Host.Tap(GameObject.Find("slot_number1"));
        Host.Play(0.5f);
    }
}
