/*
 * Holds the player's two balances in memory and copies them to and from PlayerPrefs under the keys
 * "gold" and "dim". GetMoney and SetMoney route a MoneyType to the matching property, and AddMoney
 * is a read followed by a write through them. Changes stay in memory until SaveData runs.
 */
using UnityEngine;

/// <summary>
/// Gold and crystals (dim), saved in PlayerPrefs.
/// </summary>
public class MoneySystem : I_System
{
    public enum MoneyType
    {
        Gold = 1,
        Dim = 2
    }

    public int Gold { get; set; }
    public int Dim { get; set; }

    public int GetMoney(MoneyType type)
    {
        switch (type)
        {
            case MoneyType.Gold:
                return Gold;
            case MoneyType.Dim:
                return Dim;
            // Any other value, such as a cast from 0 or 3, logs an error and reads as 0.
            default:
                Debug.LogError("unknown money type:" + type);
                return 0;
        }
    }

    public void SetMoney(MoneyType type, int money)
    {
        switch (type)
        {
            case MoneyType.Gold:
                Gold = money;
                break;
            case MoneyType.Dim:
                Dim = money;
                break;
            default:
                Debug.LogError("unknown money type:" + type);
                break;
        }
    }

    public void AddMoney(MoneyType type, int money)
    {
        SetMoney(type, GetMoney(type) + money);
    }

    public void SaveData()
    {
        PlayerPrefs.SetInt("gold", Gold);
        PlayerPrefs.SetInt("dim", Dim);
    }

    public void LoadData()
    {
        // A key that was never saved leaves the property as it was, which is 0 on a fresh
        // instance.
        if (PlayerPrefs.HasKey("gold"))
        {
            Gold = PlayerPrefs.GetInt("gold");
        }
        if (PlayerPrefs.HasKey("dim"))
        {
            Dim = PlayerPrefs.GetInt("dim");
        }
    }
}
