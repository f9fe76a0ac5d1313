/*
 * Tracks three upgrade levels (hit points, range and chongpo) and prices the next step of each
 * from a fixed table. A level rises only inside the success callback of
 * PlayerSystem.Instance.PayMoney, so it moves only after gold is deducted. SaveData and LoadData
 * persist the levels in PlayerPrefs, and the get methods turn levels into stat values.
 */
using UnityEngine;
using System;

/// <summary>
/// 属性加成界面：
/// 十个等级
/// 价格随着等级增加
/// </summary>
public class AttributeSystem:I_System {

    /// <summary>
    /// 冲破属性等级（免费）
    /// </summary>
    [Range(0,4)]
    public int chongpo_lv;

    /// <summary>
    /// 生命值等级
    /// </summary>
    [Range(0, 4)]
    public int maxHP_lv=1;

    /// <summary>
    /// 射程
    /// </summary>
    [Range(0, 4)]
    public int range_lv=1;



    /// <summary>
    /// 获取升级到下一级所需货币
    /// </summary>
    /// <param name="curlv"></param>
    /// <returns></returns>
    public int[] gethplvupcost(int curlv=-1)
    {
        // The -1 default prices the next step from the stored level; any other argument prices
        // that level instead, so a caller can preview costs.
        if (curlv == -1)
        {
            curlv = maxHP_lv;
        }
        // Index 0 is the currency kind (1 is gold) and index 1 the amount. Example: maxHP_lv 2
        // returns {1, 4000}; level 4, the last one that can be bought, falls to the default of
        // 15000.
        switch (curlv)
        {
            case 0: return new int[] { 1, 1000 };
            case 1: return new int[] { 1, 2000 };
            case 2: return new int[] { 1, 4000  };
            case 3: return new int[] { 1, 8000 };
            default: return new int[] { 1, 15000 };
        }
    }

    public int[] getchongpolvupcost(int curlv=-1)
    {
        if (curlv == -1)
        {
            curlv = chongpo_lv;
        }
        switch (curlv)
        {
            case 0: return new int[] { 1, 1200  };
            case 1: return new int[] { 1, 2500 };
            case 2: return new int[] { 1, 4500  };
            case 3: return new int[] { 1, 8500 };
            default: return new int[] { 1, 16000 };
        }
    }

    public int[] getrangelvupcost(int curlv=-1)
    {
        if (curlv == -1)
        {
            curlv = range_lv;
        }
        switch (curlv)
        {
            case 0: return new int[] { 1, 1500  };
            case 1: return new int[] { 1, 2500 };
            case 2: return new int[] { 1, 4000  };
            case 3: return new int[] { 1, 6000 };
            default: return new int[] { 1, 10000 };
        }
    }

    public void Lvup_hp()
    {
        // Levels stop at 5: once that is reached, nothing is priced or charged.
        if (maxHP_lv >= 5)
        {
            Debug.Log("hp已经满了");
            return;
        }
        int[] needm = gethplvupcost();
        if (needm[0] == 1)
        {
            // When gold is short, PayMoney runs the null fail action instead, so the level stays
            // where it was. A raised level lives only in memory until SaveData runs.
            PlayerSystem.Instance.PayMoney(needm[1],()=> {
                maxHP_lv++;
            }, null);
        }
        else if (needm[1] == 2)
        {
            PlayerSystem.Instance.PayRMB(needm[1], () =>
            {
                maxHP_lv++;
            });
        }
    }
    public void Lvup_range() {
        if (range_lv >= 5)
        {
            Debug.Log("range满了");
            return;
        }
        int[] needm = getrangelvupcost();
        if (needm[0] == 1)
        {
            PlayerSystem.Instance.PayMoney(needm[1],()=> {
                range_lv++;
            }, null);
        }
    }
    public void Lvup_chongpo()
    {
        if (chongpo_lv >= 5)
        {
            Debug.Log("chongpo_lv");
            return;
        }
        int[] needm = getchongpolvupcost();
        if (needm[0] == 1) //1:金币
        {
            PlayerSystem.Instance.PayMoney(needm[1], () => {
                chongpo_lv++;
            }, null);
        }
    }


    #region 本地保存数据

    /// <summary>
    /// 保存数据
    /// </summary>
    public void SaveData()
    {
        // Keys join the type name and the field name, for example "AttributeSystemmaxHP_lv", which
        // keeps them apart from other systems' keys.
        PlayerPrefs.SetInt(this.GetType() + "maxHP_lv", maxHP_lv);
        PlayerPrefs.SetInt(this.GetType() + "range_lv", range_lv);
        PlayerPrefs.SetInt(this.GetType() + "chongpo_lv", chongpo_lv);
    }
    /// <summary>
    /// 加载数据
    /// </summary>
    public void LoadData()
    {
        // A missing key leaves the field initializer in place, so a first launch starts at hit
        // point and range level 1 and chongpo level 0.
        if (PlayerPrefs.HasKey(this.GetType() + "maxHP_lv"))
        {
            maxHP_lv = PlayerPrefs.GetInt(this.GetType() + "maxHP_lv");
        }
        if (PlayerPrefs.HasKey(this.GetType() + "range_lv"))
        {
            range_lv = PlayerPrefs.GetInt(this.GetType() + "range_lv");
        }
        if (PlayerPrefs.HasKey(this.GetType() + "chongpo_lv"))
        {
            chongpo_lv = PlayerPrefs.GetInt(this.GetType() + "chongpo_lv");
        }
    }



    #endregion

    public int getMaxHP()
    {
        // Levels 0 through 5 map to the same number; any other value, such as a loaded 7, gives 6.
        switch (maxHP_lv)
        {
            case 0: return 0;
            case 1: return 1;
            case 2: return 2;
            case 3: return 3;
            case 4: return 4;
            case 5: return 5;
            default: return 6;
        }
    }

    public float getRange()
    {
        // Out-of-range levels here fall back to 1.
        switch (range_lv)
        {
            case 0: return 0;
            case 1: return 1;
            case 2: return 2;
            case 3: return 3;
            case 4: return 4;
            case 5: return 5;
            default: return 1;
        }
    }

    public int getChongpo()
    {
        // Out-of-range chongpo levels count as 0.
        switch (chongpo_lv)
        {
            case 0: return 0;
            case 1: return 1;
            case 2: return 2;
            case 3: return 3;
            case 4: return 4;
            case 5: return 5;
            default: return 0;
        }
    }




}
