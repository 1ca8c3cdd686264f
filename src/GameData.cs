using UnityEngine;

/// <summary>
/// Serializable holder for a load count and two integers, l and r, all set by the constructor.
/// </summary>
[System.Serializable]
public class GameData
{
    public int loads;
    public int r;
    public int l;

    public GameData(int loadsN, int lN, int rN)
    {
        this.loads = loadsN;
        this.l = lN;
        this.r = rN;
    }
}
