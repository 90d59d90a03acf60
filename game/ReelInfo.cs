using UnityEngine;

/// <summary>
/// One reel of the slot machine: its parent object, its slots from the bottom up, whether it is
/// still spinning and the height it stops at.
/// </summary>
[System.Serializable]
public class ReelInfo
{
    public GameObject reel;
    public SlotInfo[] slotOrder = new SlotInfo[0];
    public bool spinning;
    public float targetPosition;
}
