/*
 * Loads the records at NiuDanPath into a static cache of Data_niudan keyed by id, then serves
 * filtered views of that cache. Niudans fills the cache on first use, and every other member reads
 * through it. The gaoji flag splits records into two groups, and GetRandomId picks a random id
 * from one group through RandomInt. GetPinzhi looks up one record's pinzhi. PinzhiNum is a
 * standalone counting helper.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public static class ChoujiangTools {
    public const string NiuDanPath = "csvdata/niudan";
    public static int gaiLv(int a)
    {
        return 1;
    }


    public static int RandomInt(string[] intArray)
    {
        // An empty array returns the value 1000000 instead of an id, so callers get a number even
        // when a group is empty.
        if (intArray.Length == 0)
            return 1000000;
        // The int overload of Random.Range excludes its upper bound, so the result covers indices
        // 0 to Length - 1.
        int randomIndex = UnityEngine.Random.Range(0, intArray.Length);
        // int.Parse throws if the chosen entry is not a plain integer.
        return int.Parse(intArray[randomIndex]);
    }


    public static int PinzhiNum(int pinzhi, int[] pinzhis)
    {
        // Counts how many entries equal pinzhi. For example, pinzhi 3 in {3, 1, 3} gives 2, and an
        // empty array gives 0.
        int count = 0;
        for (int i = 0; i < pinzhis.Length; i++)
        {
            if (pinzhi == pinzhis[i])
            {
                count++;
            }
        }
        return count;
    }

    static Dictionary<string, Data_niudan> data_niudans = new Dictionary<string, Data_niudan>();
    public static Dictionary<string, Data_niudan> Niudans
    {

        get
        {
            // The cache is reused once it holds any record. If loading produces no records, the
            // file is read again on every access.
            if (data_niudans.Count != 0)
                return data_niudans;
            data_niudans.Clear();
            string data = Data_Util.loadAndReplaceQuat(NiuDanPath);
            string[] oneRecord = data.Split(new char[] { '\n', '\r' });
            // Starts at 1 so the first row, the header, is never parsed as a record.
            for (int i = 1; i < oneRecord.Length; i++)
            {
                string[] strArr = oneRecord[i].Split(new char[] { ',' });

                Data_niudan niudan = new Data_niudan(strArr);
                // Dictionary.Add throws if two rows share the same id.
                data_niudans.Add(niudan.id, niudan);
            }


            return data_niudans;
        }
    }



    #region 高品质
    public static Dictionary<string, Data_niudan> GetGaoPinzhiNiudans 
    {
        get
        {
            // A new dictionary is built on every access from the cached records where gaoji is
            // true. Callers can change it without touching the cache.
            Dictionary<string, Data_niudan> d_niudans = new Dictionary<string, Data_niudan>();
            foreach (var niudan in Niudans)
            {
                if (niudan.Value.gaoji==true)
                {
                    d_niudans.Add(niudan.Value.id,niudan.Value);
                }
            }

            return d_niudans;
        }
    }
    public static List<string> GetGaoPinzhiNiudanIDList
    {
        get
        {
            // Copies the ids of the gaoji records. The order follows the dictionary's enumeration.
            List<string> ids = new List<string>();
            foreach (var item in GetGaoPinzhiNiudans)
            {
                ids.Add(item.Value.id);
            }
            return ids;
        }
    }
    #endregion

    #region 低品质
    public static Dictionary<string, Data_niudan> GetDiPinzhiNiudans
    {
        get
        {
            // Same as the gaoji view but keeps the records where gaoji is false. The two views
            // together hold every cached record.
            Dictionary<string, Data_niudan> d_niudans = new Dictionary<string, Data_niudan>();
            foreach (var niudan in Niudans)
            {
                if (niudan.Value.gaoji == false)
                {
                    d_niudans.Add(niudan.Value.id, niudan.Value);
                }
            }

            return d_niudans;
        }
    }
    public static List<string> GetDiPinzhiNiudanIDList
    {
        get
        {
            List<string> ids = new List<string>();
            foreach (var item in GetDiPinzhiNiudans)
            {
                ids.Add(item.Value.id);
            }
            return ids;
        }
    }
    #endregion
    public static int GetRandomId(int gaoji)
    {
        //如果是高品质
        if (gaoji == 1)
        {
            return RandomInt(GetGaoPinzhiNiudanIDList.ToArray());
        }

        else if (gaoji == 0)
        {
            return RandomInt(GetDiPinzhiNiudanIDList.ToArray());
        }
        return 100000;
    }
    public static int GetPinzhi(int id)
    {
        // The key is the decimal text of id. An id with no loaded record throws
        // KeyNotFoundException.
        return Niudans[id.ToString()].pinzhi;
    }
}
