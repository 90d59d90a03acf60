using UnityEngine;

/// <summary>
/// The value behind a bonus box, and whether it is shown.
/// </summary>
public class BonusObjectValue : MonoBehaviour
{
    public float Value;
    public bool displayValue;
}
