using UnityEngine;

/// <summary>
/// One slot of a reel: the icon it shows (an index into VegasSlots.iconInfo), its sprite object,
/// its size and whether it pulses as part of a win.
/// </summary>
[System.Serializable]
public class SlotInfo
{
    public int ID;
    public GameObject sprite;
    public Vector2 size;
    public bool canAnimate;
}
