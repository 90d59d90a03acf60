
/// <summary>
/// One slot machine of the lobby's scrolling row.
/// </summary>
[System.Serializable]
public class LevelInfo
{
}
