using UnityEngine;

/// <summary>
/// The parts of the bonus round that VegasSlots shows, fades and resets.
/// </summary>
[System.Serializable]
public class BonusInfo
{
    public Camera bonusCamera;
    public GameObject bonusText;
    public GameObject bonusBackground;
    public GameObject bonusInfoParent;
    public TextMesh bonusAmountText;
    public SpriteRenderer[] fadeObjects = new SpriteRenderer[0];
    public BonusItemInfo[] bonusItemInfo = new BonusItemInfo[0];
}
