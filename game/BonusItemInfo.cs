using UnityEngine;

/// <summary>
/// One box of the bonus round and the opacity of its shown value.
/// </summary>
[System.Serializable]
public class BonusItemInfo
{
    public GameObject @object;
    public float valueOpacity;
}
