// Stand-in for the NGUI toolkit's Localization: reads the CSV table Resources/Localization
// (header row "KEY,English,...", one row a key) and looks keys up in the current language.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    static string[] header;
    static Dictionary<string, string[]> rows;

    public static string language = "English";

    /// <summary>The key's text in the current language, or the key itself when the table has none.</summary>
    public static string Get(string key)
    {
        if (rows == null)
        {
            rows = new Dictionary<string, string[]>();
            string[] lines = Resources.Load<TextAsset>("Localization").text.Replace("\r", "").Split('\n');
            header = lines[0].Split(',');
            foreach (string line in lines)
            {
                string[] row = line.Split(',');
                rows[row[0]] = row;
            }
        }
        int column = System.Array.IndexOf(header, language);
        string[] found;
        if (column < 1 || !rows.TryGetValue(key, out found) || column >= found.Length || found[column] == "")
        {
            return key;
        }
        return found[column];
    }
}
