/*
 * Loads the CSV tables under Resources on first request and caches them in static fields for the
 * rest of the process. Each table's text has its quotes stripped and is split into lines; the
 * header line is dropped and each non-blank line is split on commas. Character, ride and level
 * rows are keyed by their trimmed first field, while mission rows stay a list that is scanned in
 * order. Getters return null for an unknown or null id. Mission rows build a typed mission object,
 * and reward strings are parsed on their own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the data tables in Resources/csvdata.
/// </summary>
public static class Data_Util
{
    const string CharacterPath = "csvdata/character";
    const string RidePath = "csvdata/ride";
    const string LevelPath = "csvdata/level";
    const string MissionPath = "csvdata/mission";

    static Dictionary<string, Data_Character> characters;
    static Dictionary<string, Data_Ride> rides;
    static Dictionary<string, Data_LevelData> levels;
    static List<string[]> missionRows;

    /// <summary>
    /// Text of the TextAsset at a Resources path, double quotes removed.
    /// </summary>
    public static string loadAndReplaceQuat(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        if (asset == null)
        {
            // A missing asset yields empty text, which LoadRows turns into zero rows. That empty
            // table is cached, so the load is not retried.
            Debug.LogError("cannot load table:" + path);
            return string.Empty;
        }
        return asset.text.Replace("\"", "");
    }

    /// <summary>
    /// The rows of a table after its header, split into fields; empty rows are skipped.
    /// </summary>
    static List<string[]> LoadRows(string path)
    {
        List<string[]> rows = new List<string[]>();
        string[] lines = loadAndReplaceQuat(path).Split('\n');
        // Starts at 1 to skip the header row.
        for (int i = 1; i < lines.Length; i++)
        {
            // Removes the carriage return left by CRLF line ends; without this, the last field of
            // each row would keep it.
            string line = lines[i].TrimEnd('\r');
            if (line.Trim().Length == 0)
            {
                continue;
            }
            // The split does not understand quoting, and quotes are already gone, so a field
            // containing a comma becomes two fields.
            rows.Add(line.Split(','));
        }
        return rows;
    }

    /// <summary>
    /// A table's records by their first field.
    /// </summary>
    static Dictionary<string, T> LoadTable<T>(string path, Func<string[], T> make)
    {
        Dictionary<string, T> table = new Dictionary<string, T>();
        foreach (string[] row in LoadRows(path))
        {
            // If a key repeats, the later row overwrites the earlier one.
            table[row[0].Trim()] = make(row);
        }
        return table;
    }

    static T Find<T>(Dictionary<string, T> table, string id) where T : class
    {
        T found;
        // A null id returns null here instead of reaching TryGetValue, which would throw on a null
        // key.
        if (id != null && table.TryGetValue(id, out found))
        {
            return found;
        }
        return null;
    }

    public static Data_Character GetCharacter(string id)
    {
        // The table is loaded on the first call and reused on every later call.
        if (characters == null)
        {
            characters = LoadTable(CharacterPath, p => new Data_Character(p));
        }
        return Find(characters, id);
    }

    public static Data_Ride GetRide(string id)
    {
        if (rides == null)
        {
            rides = LoadTable(RidePath, p => new Data_Ride(p));
        }
        return Find(rides, id);
    }

    public static Data_LevelData GetLevelData(string name)
    {
        if (levels == null)
        {
            levels = LoadTable(LevelPath, p => new Data_LevelData(p));
        }
        return Find(levels, name);
    }

    static List<string[]> MissionRows
    {
        get
        {
            if (missionRows == null)
            {
                missionRows = LoadRows(MissionPath);
            }
            return missionRows;
        }
    }

    /// <summary>
    /// A new mission object of the kind its row names (tenth field), or null.
    /// </summary>
    public static Data_QuestMission GetEndlessMission(string id)
    {
        foreach (string[] row in MissionRows)
        {
            // Ids are compared without trimming, unlike the keyed tables. Rows with fewer than ten
            // fields are ignored.
            if (row.Length < 10 || row[0] != id)
            {
                continue;
            }
            // The first nine fields go to the mission's constructor; the tenth field only selects
            // which class is built.
            string[] p = new string[9];
            Array.Copy(row, p, 9);
            switch (row[9].Trim())
            {
                case "CollectGold":
                    return new Data_QuestMission_CollectGold(p);
                case "RunMeter":
                    return new Data_QuestMission_RunMeter(p);
                case "BreakNits":
                    return new Data_QuestMission_BreakNits(p);
                case "CollectSprite":
                    return new Data_QuestMission_CollectSprite(p);
                case "NoHarm":
                    return new Data_QuestMission_NoHarm(p);
                case "RideBugNum":
                    return new Data_QuestMission_RideBugNum(p);
                case "BreakStone":
                    return new Data_QuestMission_BreakStone(p);
                case "RideZhiliaoNum":
                    return new Data_QuestMission_RideZhiliaoNum(p);
                case "RideBeeNum":
                    return new Data_QuestMission_RideBeeNum(p);
                default:
                    // An unknown kind returns null at the first row with that id, without looking
                    // at later rows.
                    Debug.LogError("unknown mission kind:" + row[9]);
                    return null;
            }
        }
        Debug.Log("no mission:" + id);
        return null;
    }

    /// <summary>
    /// Ids of the missions of that difficulty joined with ",", or "" when none.
    /// </summary>
    public static string GetDifficultLevelStringID(string level)
    {
        List<string> ids = new List<string>();
        foreach (string[] row in MissionRows)
        {
            // Difficulty is the seventh field. For example, rows "5" and "9" matching the level
            // give "5,9".
            if (row.Length > 6 && row[6] == level)
            {
                ids.Add(row[0]);
            }
        }
        return string.Join(",", ids.ToArray());
    }

    /// <summary>
    /// A reward from "kind|amount", e.g. "gold|200" or "dim|10".
    /// </summary>
    public static Data_Reward GetReward(string rewardStr)
    {
        if (string.IsNullOrEmpty(rewardStr))
        {
            return null;
        }
        // "gold|200" splits into {"gold","200"}, and the whole array goes to the constructor. The
        // kind is matched exactly, with no trimming and case-sensitive.
        string[] p = rewardStr.Split('|');
        switch (p[0])
        {
            case "gold":
                return new Data_Reward_Gold(p);
            case "dim":
                return new Data_Reward_Dim(p);
            default:
                Debug.LogError("unknown reward:" + rewardStr);
                return null;
        }
    }
}
