using UnityEngine;

/// <summary>
/// Player records, read from and written to PlayerPrefs on every access.
/// </summary>
public class Data_record
{
    static Data_record instance_;
    public static Data_record Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new Data_record();
            }
            return instance_;
        }
    }

    /// <summary>
    /// Best endless run in meters, kept as a string.
    /// </summary>
    public long BestRunMeterClassic
    {
        get
        {
            long meter;
            if (long.TryParse(PlayerPrefs.GetString("BestRunMeterClassic"), out meter))
            {
                return meter;
            }
            return 0;
        }
        set
        {
            PlayerPrefs.SetString("BestRunMeterClassic", value.ToString());
        }
    }

    /// <summary>
    /// Characters unlock in order; every id up to this one is unlocked.
    /// </summary>
    public int unLockCharacterID
    {
        get
        {
            if (PlayerPrefs.HasKey("unLockCharacterID"))
            {
                return PlayerPrefs.GetInt("unLockCharacterID");
            }
            return 1;
        }
        set
        {
            PlayerPrefs.SetInt("unLockCharacterID", value);
        }
    }

    public bool NeedTipClickCharacter
    {
        get
        {
            return PlayerPrefs.GetInt("NeedTipClickCharacter") == 1;
        }
        set
        {
            PlayerPrefs.SetInt("NeedTipClickCharacter", value ? 1 : 0);
        }
    }
}
