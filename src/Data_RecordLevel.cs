using UnityEngine;

/// <summary>
/// What the current run has done, for the missions and the rewards.
/// </summary>
public class Data_RecordLevel
{
    public static Data_RecordLevel Instance { get; private set; }

    public static void CreateInstance()
    {
        Instance = new Data_RecordLevel();
    }

    public Vector3 StartPoint;
    public bool isSetStartPoint;
    /// <summary>
    /// Meters climbed above StartPoint.
    /// </summary>
    public float runMeter;
    public int curGetGoldNum;
    public int curGetNitNum;
    public int curGetSpriteNum;
    public int curGetBugNum;
    public int curGetZhiliaoNum;
    public int curGetStoneNum;
    public int curGetBeeNum;
    /// <summary>
    /// The runMeter of each hit, in order.
    /// </summary>
    public float[] curGetHurtRunMeterArray = new float[0];
}
