using UnityEngine;

/// <summary>
/// A button of the slot machine: its sprite object and the VegasSlots method it calls by name.
/// </summary>
[System.Serializable]
public class ButtonInfo
{
    public enum FunctionType { Spin, MaxBet, IncreaseLines, DecreaseLines, IncreaseBet, DecreaseBet, PayTable, Lobby, Settings }

    public FunctionType functionType;
    public GameObject sprite;
}
