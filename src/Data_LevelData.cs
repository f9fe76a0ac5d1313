using UnityEngine;

/// <summary>
/// One row of csvdata/level: name,timeNow.
/// </summary>
public class Data_LevelData
{
    public string name;
    /// <summary>
    /// Spider crash countdown in seconds.
    /// </summary>
    public float timeNow;

    public Data_LevelData(string[] p)
    {
        int num = 0;
        name = p[num++].Trim();
        timeNow = float.Parse(p[num++], System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Times this level was finished, kept in PlayerPrefs.
    /// </summary>
    public int FinishCount
    {
        get
        {
            return PlayerPrefs.GetInt(name + "FinishCount");
        }
        set
        {
            PlayerPrefs.SetInt(name + "FinishCount", value);
        }
    }
}
