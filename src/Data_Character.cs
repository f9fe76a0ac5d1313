/// <summary>
/// One row of csvdata/character: id,impact,healing,magnet.
/// </summary>
public class Data_Character
{
    public string id;
    public float impact;
    public float healing;
    public float magnet;

    /// <summary>
    /// Fields are read in column order id, impact, healing, magnet, using the invariant culture so
    /// "1.5" parses the same under any locale. A row with fewer than four fields throws.
    /// </summary>
    public Data_Character(string[] p)
    {
        int num = 0;
        id = p[num++].Trim();
        impact = float.Parse(p[num++], System.Globalization.CultureInfo.InvariantCulture);
        healing = float.Parse(p[num++], System.Globalization.CultureInfo.InvariantCulture);
        magnet = float.Parse(p[num++], System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Characters unlock in order.
    /// </summary>
    public bool unlocked
    {
        get
        {
            int n;
            // An id that is not a number is never unlocked. For example, id "3" is locked while
            // unLockCharacterID is 2.
            return int.TryParse(id, out n) && n <= Data_record.Instance.unLockCharacterID;
        }
    }
}
