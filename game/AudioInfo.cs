using UnityEngine;

/// <summary>
/// A sound of the slot machine and its volume.
/// </summary>
[System.Serializable]
public class AudioInfo
{
    public AudioClip audioClip;
    public float audioVolume = 1;
}
