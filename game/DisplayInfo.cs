using UnityEngine;

/// <summary>
/// A text of the slot machine, filled in by the VegasSlots method Update&lt;functionType&gt;.
/// </summary>
[System.Serializable]
public class DisplayInfo
{
    public enum FunctionType { LineCount, BetAmount, TotalBet, TotalWin }

    public FunctionType functionType;
    public TextMesh textObject;
}
