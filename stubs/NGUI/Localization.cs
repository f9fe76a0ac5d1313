// Stand-in for the NGUI toolkit's Localization: reads the CSV table Resources/Localization
// (header row "KEY,English,...", one row a key) and looks keys up in the current language.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
    static string language_ = "English";
    static bool loaded;
    static List<string> header = new List<string>();
    static Dictionary<string, List<string>> rows = new Dictionary<string, List<string>>();

    public static string language
    {
        get { return language_; }
        set { language_ = value; }
    }

    public static string Get(string key)
    {
        if (!loaded)
        {
            Load();
        }
        int column = header.IndexOf(language_);
        List<string> row;
        if (key == null || column < 1 || !rows.TryGetValue(key, out row) || column >= row.Count
            || string.IsNullOrEmpty(row[column]))
        {
            return key;
        }
        return row[column];
    }

    static void Load()
    {
        loaded = true;
        TextAsset asset = Resources.Load<TextAsset>("Localization");
        if (asset == null || asset.text == null)
        {
            return;
        }
        List<List<string>> table = ParseCsv(asset.text.TrimStart('\uFEFF'));
        if (table.Count == 0)
        {
            return;
        }
        header = table[0];
        for (int i = 1; i < table.Count; i++)
        {
            List<string> row = table[i];
            if (row.Count > 0 && !string.IsNullOrEmpty(row[0]))
            {
                rows[row[0]] = row;
            }
        }
    }

    // Plain CSV: commas between fields, double quotes around fields that hold commas, quotes
    // or line breaks, "" for a quote inside them.
    static List<List<string>> ParseCsv(string text)
    {
        List<List<string>> table = new List<List<string>>();
        List<string> row = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (quoted)
            {
                if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = false;
                }
                else
                {
                    field.Append(c);
                }
            }
            else if (c == '"')
            {
                quoted = true;
            }
            else if (c == ',')
            {
                row.Add(field.ToString());
                field.Length = 0;
            }
            else if (c == '\n' || c == '\r')
            {
                if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                {
                    i++;
                }
                row.Add(field.ToString());
                field.Length = 0;
                table.Add(row);
                row = new List<string>();
            }
            else
            {
                field.Append(c);
            }
        }
        if (field.Length > 0 || row.Count > 0)
        {
            row.Add(field.ToString());
            table.Add(row);
        }
        return table;
    }
}
