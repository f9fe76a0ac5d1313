/*
 * Acts as the player hub. One instance, reached through the static Instance, builds the event,
 * IAP, money, other and item systems in Init and restores the chosen character and the double-gold
 * flag from PlayerPrefs. OnDestroy writes all of them back. Gameplay code asks it for numbers
 * derived from the current character, such as hits per rock and the heal interval. Gold purchases
 * go through PayMoney, which deducts the price before running the success callback.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;
using LitJson;

/// <summary>
/// 玩家身上的系统
/// </summary>
public class PlayerSystem : MonoBehaviour
{
    /// <summary>
    /// 是否测试台
    /// </summary>
    public const bool isdebug = false;

    /// <summary>
    /// Static, so one sound flag is shared by every scene; the setter also pauses or resumes audio.
    /// </summary>
    static bool _playsound = true;
    public static bool PlaySound
    {
        get { return _playsound; }
        set {
            _playsound = value;
            SetSound(value);
        }
    }
    public static void SetSound(bool play)
    {
        Debug.Log("set sound:" + play);
        //暂停播放
        AudioSource[] arrAudioSource = FindObjectsOfType<AudioSource>();
        // Only AudioSources active at this moment are found, so sources created later are not
        // paused or resumed by this call.
        for (int i = 0; i < arrAudioSource.Length; i++)
        {
            if (play)
            {
                arrAudioSource[i].UnPause();
            }
            else
            {
                arrAudioSource[i].Pause();
            }
        }
    }
    #region 游戏逻辑系统
    /// <summary>
    /// 货币系统
    /// </summary>
    public MoneySystem moneySys { get; private set; }
    /// <summary>
    /// 道具系统
    /// </summary>
    public ItemSystem itemSys { get; private set; }
    /// <summary>
    /// 其他系统
    /// </summary>
    public OtherSystem otherSys { get; private set; }
    /// <summary>
    /// 购买系统
    /// </summary>
    public IAPManager iap { get; private set; }
    #endregion

    /// <summary>
    /// 当前角色的数据
    /// 这个数据绑定着角色属性：
    /// 顶撞：纯数字，数字越大越厉害。计算结果是 float [2,7]， 也就是说攻击矿石需要顶 几次
    /// 治疗：参数上限为 6， 每N秒回复一个生命， 参数越大，时间越短。数据表如下：
    ///  1	50秒
    ///  2	40秒
    ///  3  30秒
    ///  4	20秒	
    ///  5	10秒
    /// </summary>
    public Data_Character curCharacter;

    /// <summary>
    /// 获取 顶几次石头才可以跳出金蛋
    /// </summary>
    public int GetHitRockNum()
    {
        // Example: impact 3 gives 7 - 3 = 4 hits; impact 6 gives 1, which is clamped up to 2. With
        // no character loaded, the slowest value, 7, is used.
        if (curCharacter != null)
        {
            //顶撞：纯数字，数字越大越厉害。计算结果是 float [2,7]，也就是说攻击矿石需要顶 几次
            return (int)Mathf.Clamp(7 - curCharacter.impact, 2, 7);//结果越小越好
        }
            return 7;
    }

    /// <summary>
    /// 获取 蛋出现需要顶蛋的次数
    /// </summary>
    public int GetOutJJNum()
    {
            return 9;
    }

    /// <summary>
    /// 获取回复血量的时间
    /// </summary>
    public float GetSelfHealTime()
    {
        if (curCharacter != null)
        {
            
            // Thresholds are checked in rising order, and the first one the healing value is under
            // decides. Example: healing 2 fails < 2 and passes < 3, giving 40 seconds. A value of
            // 6 or more passes none and ends at -1, the same as no healing.
            if (curCharacter.healing < 1)
            {
                //目前不能自动回复
                return -1;
            }
            if (curCharacter.healing < 2)
            {
                return 50;
            }
            if (curCharacter.healing < 3)
            {
                return 40;
            }
            if (curCharacter.healing < 4)
            {
                return 30;
            }
            if (curCharacter.healing < 5)
            {
                return 20;
            }
            if (curCharacter.healing < 6)
            {
                return 10;
            }
        }
            //默认不能自动回复
            return -1;
    }

    /// <summary>
    /// 游戏事件系统
    /// </summary>
    public GameEventSystem eventSys;

    public static PlayerSystem Instance { get; private set; }

    bool isInit;
    public static void CreateInstance()
    {
        if (Instance == null)
        {
            // Adding the component through the GameObject constructor runs Awake, which already
            // sets Instance and calls Init. The assignment and the Init call that follow reach the
            // same object, and the isInit guard returns early.
            Instance = new GameObject("PlayerSystem", typeof(PlayerSystem)).GetComponent<PlayerSystem>();
            Instance.Init();
        }
    }

    /// <summary>
    /// 当前角色id（默认为1）
    /// 其他角色都需要从角色界面手动解锁
    /// </summary>
    public string curCharacterID="1";

    private void Init()
    {
        if (isInit)
            return;
        isInit = true;

        eventSys = new GameEventSystem();

        // A saved id overrides the default "1"; an empty saved id is reset to "1" just below.
        if (PlayerPrefs.HasKey("cur character id"))
        {
            curCharacterID = PlayerPrefs.GetString("cur character id");
        }

        if (string.IsNullOrEmpty(curCharacterID))
        {
            curCharacterID = "1";
        }
        // If Data_Util finds no character, curCharacter stays null and the stat getters use their
        // defaults.
        curCharacter = Data_Util.GetCharacter(curCharacterID);

        iap = new IAPManager();
        iap.Init();


        // Each subsystem loads its saved data right after construction, so balances are readable
        // as soon as Init returns.
        moneySys = new MoneySystem();
        moneySys.LoadData();
        otherSys = new OtherSystem();
        otherSys.LoadData();
        itemSys = new ItemSystem();
        itemSys.LoadData();

        if (PlayerPrefs.HasKey("isdoublegold"))
        {
            isDoubleGold = PlayerPrefs.GetInt("isdoublegold") == 1;
        }
    }
    /// <summary>
    /// 是否双倍金蛋
    /// </summary>
    public bool isDoubleGold;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            Init();

        }
    }

    void LogLogCallback(string condition, string stackTrace, LogType type)
    {
        NGUIDebug.Log(condition);
        NGUIDebug.Log(stackTrace);
    }

    void Start()
    {
        Init();
    }
    void OnDestroy()
    {
        // Data is written only here, when the registered instance is destroyed, so changes made
        // during play reach PlayerPrefs at that point.
        if (Instance == this)
        {

            PlayerPrefs.SetString("cur character id", curCharacterID);
            if (moneySys != null)
            {
                moneySys.SaveData();
            }
            if (otherSys != null)
            {
                otherSys.SaveData();
            }
            if (itemSys != null)
            {
                itemSys.SaveData();
            }
            PlayerPrefs.SetInt("isdoublegold", isDoubleGold ? 1 : 0);

            Instance = null;
        }
    }

    #region 货币

    /// <summary>
    /// 判断钱是否足够
    /// </summary>
    /// <param name="moneyType"></param>
    /// <param name="money"></param>
    /// <returns></returns>
    public bool EnoughMoney(int moneyType, int money)
    {
        return moneySys.GetMoney((MoneySystem.MoneyType)moneyType) >= money;
    }

    /// <summary>
    /// 用游戏币支付
    /// </summary>
    public void PayMoney(int moneyType,int money, Action onbuysuccess, Action onfail)
    {
        // Example: a price of 1000 gold against a balance of 2500 passes, AddMoney(-1000) leaves
        // 1500, and then the success action runs. Against a balance of 800, nothing is deducted
        // and only onfail runs.
        if (EnoughMoney(moneyType,money))
        {
            //减少货币
            moneySys.AddMoney((MoneySystem.MoneyType)moneyType, -money);
            if (onbuysuccess != null)
            {
                onbuysuccess();
                Debug.Log("花费金币购买成功");
            }
        }
        else
        {
            if (onfail != null)
            {
                onfail();
            }
            // The log shows the Gold balance when the type is Gold, and the Dim balance for any
            // other type.
            Debug.Log("货币不足,type:" + moneyType + ",num:" + money
                + ",cur:" + (moneyType == (int)MoneySystem.MoneyType.Gold ? moneySys.Gold : moneySys.Dim)
                );
        }
    }
    /// <summary>
    ///默认使用金币
    /// </summary>
    public void PayMoney(int money, Action onBuySuccess, Action onfail)
    {
        PayMoney((int)MoneySystem.MoneyType.Gold, money, onBuySuccess, onfail);
    }
    /// <summary>
    /// 人民币支付
    /// </summary>
    public void PayRMB(int money, Action onBuySuccess)
    {
        // No balance is checked or changed here; the success action runs at once when it is given.
        if (onBuySuccess != null)
        {
            onBuySuccess();
            Debug.Log("花费人民币购买成功");
        }
    }
    #endregion


    #region 角色

    /// <summary>
    /// 选择角色，检测角色是否解锁，解锁后才能选择
    /// </summary>
    public void SelectCharacter(string id)
    {
        Debug.Log("选择角色：" + id);
        var character = Data_Util.GetCharacter(id);
        if (character != null)
        {
            //必须先解锁，才能选择
            if (character.unlocked)
            {
                curCharacter = character;
                // A selection happens only when the id exists and is unlocked. curCharacterID is
                // what OnDestroy stores, so the choice survives a restart.
                curCharacterID = id;
            }
            else
            {
                Debug.LogError("这个角色没有解锁，不能被选定:" + id);
            }
        }
        else
        {
            Debug.Log("没有这个角色:" + id);
        }
    }

    #endregion


}
