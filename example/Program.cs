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
        VegasSlots slots = GameObject.Find("Slot Machine").GetComponent<VegasSlots>();
        for (int spin = 1; spin <= 6; spin++)
        {
            Host.Tap(GameObject.Find("Spin"));
            while (slots.spinning) Host.Frame(0.05f);
            Host.Play(2.5f);
            Console.WriteLine("Spin " + spin + ":");
            for (int row = 0; row < 3; row++)
            {
                string line = "  ";
                foreach (ReelInfo reel in slots.reelInfo)
                    line += Scenes.IconNames[reel.slotOrder[reel.slotOrder.Length - 1 - row].ID].PadRight(8);
                Console.WriteLine(line);
            }
            Console.WriteLine("  win " + (slots.win_text.text == "" ? "0" : slots.win_text.text) + ", coins " + PlayerPrefs.GetFloat("Coins"));
        }
    }
}
