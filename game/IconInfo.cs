using UnityEngine;

/// <summary>
/// One icon of the slot machine. A higher frequency makes the icon rarer on the reels; xTwo to
/// xFive are the prizes per unit of bet for a run of two to five on a line.
/// </summary>
[System.Serializable]
public class IconInfo
{
    public enum IconType { Normal, Bonus, Scatter, Wild }

    public Sprite sprite;
    public Sprite[] spriteAnimation = new Sprite[0];
    public float animatedFramesPerSecond;
    public IconType iconType;
    public int frequency;
    public int xTwo;
    public int xThree;
    public int xFour;
    public int xFive;
}
