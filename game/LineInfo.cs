using UnityEngine;

/// <summary>
/// One pay line: the row it crosses on each reel (0 is the top row), its drawn line object, and
/// the result of the last spin on it.
/// </summary>
[System.Serializable]
public class LineInfo
{
    public enum Row { Top, Middle, Bottom }

    [System.Serializable]
    public class Rows
    {
        public Row firstReel;
        public Row secondReel;
        public Row thirdReel;
        public Row forthReel;
        public Row fifthReel;
    }

    public Rows LineNumbers = new Rows();
    public int[] lineNumbers = new int[0];
    public GameObject lineParent;
    public Color thisColor = Color.white;
    public Vector3 lineBoxPosition;
    public bool winner;
    public float winningValue;
    public int[] winningIconIDs = new int[0];
}
