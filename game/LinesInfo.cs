using UnityEngine;

/// <summary>
/// The pay lines of the slot machine and how their lines are drawn.
/// </summary>
[System.Serializable]
public class LinesInfo
{
    public LineInfo[] lineInfo = new LineInfo[0];
    public Shader lineShader;
    public float lineWidth = 0.1f;
}
