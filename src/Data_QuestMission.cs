/*
 * Quest missions are built from one row of string fields, and each subclass turns the parameter
 * field into an integer target and compares it with a progress value. Progress comes from the live
 * per-run counters on Data_RecordLevel.Instance while a level is loaded. Missions whose cumulative
 * field is "1" also add a stored total set through SetSaveData. GetSaveData and GetSaveType let a
 * caller persist that total: type 0 means a boxed int, and non-cumulative missions return null.
 * isNewMission suppresses the live part, and in some subclasses the stored part too, until it is
 * cleared.
 */
using UnityEngine;
using System;

public abstract class Data_QuestMission
{
    public string characteridStr;
    /// <summary>
    /// Built from rewardStr by Data_Util.GetReward at the end of the constructor.
    /// </summary>
    public Data_Reward reward;
    /// <summary>
    /// Starts false in the constructor; while true, GetCur ignores the live run counters.
    /// </summary>
    public bool isNewMission;
    /// <summary>
    /// Reads nine fields by position: id, parameter, icon, scene, character id, reward, difficulty,
    /// cumulative flag, description. p needs at least nine entries or indexing throws; extra
    /// entries are ignored.
    /// </summary>
    public Data_QuestMission(string[] p) {
        isNewMission = false;
        int num=0;
        id=p[num++];
        paramStr=p[num++];
        iconStr=p[num++];
        sceneStr=p[num++];
        characteridStr=p[num++];
        rewardStr=p[num++];
        difficultStr=p[num++];
        cumulativeStr=p[num++];
        desStr=p[num++];
        // Runs after the field reads so rewardStr is already assigned.
        reward = Data_Util.GetReward(rewardStr);
    }

    /// <summary>
    /// The only field property with a public setter; the others are fixed after construction.
    /// </summary>
    public string id
    {
        get;
        set;
    }

    public string paramStr
    {
        get;
        private set;
    }
    public string iconStr {
        get;
       private set;
    }
    public string sceneStr
    {
        get;
        private set;
    }
    public string rewardStr
    {
        get;
        private set;
    }
    public string difficultStr
    {
        get;
        private set;
    }
    /// <summary>
    /// Compared with "1" by the subclasses; any other value, including empty, makes a mission track
    /// only the current run.
    /// </summary>
    public string cumulativeStr
    {
        get;
        private set;
    }
    public string desStr
    {
        get;
        private set;
    }
    /// <summary>
    /// None of the subclasses here override it, so it returns the raw description field.
    /// </summary>
    public virtual string Des {
        get {
            return desStr;
        }
    }
    /// <summary>
    /// Every subclass here returns true from CanRandom.
    /// </summary>
    public abstract bool CanRandom();
    public abstract bool CanFinish();
    public abstract object GetSaveData();
    /// <summary>
    /// p must match the type reported by GetSaveType; the subclasses unbox it with (int), which
    /// throws on any other boxed type.
    /// </summary>
    public abstract void SetSaveData(object p);
    /// <summary>
    /// 0Integer,1Float,2String
    /// </summary>
    /// <returns></returns>
    public abstract int GetSaveType();
}
/// <summary>
/// 收集金币任务
/// </summary>
public class Data_QuestMission_CollectGold : Data_QuestMission{
    /// <summary>
    /// Target count parsed from paramStr; int.Parse throws if the field is not an integer.
    /// </summary>
    private int num;
    /// <summary>
    /// Stored total restored from save data; only set when the cumulative flag is "1", otherwise it
    /// stays 0.
    /// </summary>
    private int cur;
    public Data_QuestMission_CollectGold(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    /// <summary>
    /// Returns the stored total alone, without the current run's count.
    /// </summary>
    public int LastCur()
    {
        return cur;
    }
    /// <summary>
    /// Example: cumulative with stored 120 and 30 gold this run gives 150; non-cumulative gives 30.
    /// With no level loaded, or while new, the live part is 0, so a cumulative mission still
    /// reports its stored total.
    /// </summary>
    public int GetCur() {
        int per = 0;
        if (LevelManager.Instance != null&&Data_RecordLevel.Instance!=null&&!isNewMission) {
            per = Data_RecordLevel.Instance.curGetGoldNum;
        }
        if (cumulativeStr == "1") {
            return cur + per;
        }
        else {
            return per;
        }
    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        // Reaching the target exactly counts, e.g. 150 of 150.
        return GetCur() >= GetNum();
    }
    /// <summary>
    /// Returns the combined total including the live run, so saving after a run folds that run into
    /// the stored value; non-cumulative missions return null.
    /// </summary>
    public override object GetSaveData() {
        if (cumulativeStr == "1") {
            return GetCur();
        }
        return null;
    }
    /// <summary>
    /// Ignored for non-cumulative missions, which keep cur at 0.
    /// </summary>
    public override void SetSaveData(object p) {
        if (cumulativeStr == "1") {
            cur = (int)p;
           
        }
    }
    /// <summary>
    /// 0 tells the caller to store the value as an int.
    /// </summary>
    public override int GetSaveType() {
       
        return 0;
    }
}
/// <summary>
/// 奔跑里程任务
/// </summary>
public class Data_QuestMission_RunMeter : Data_QuestMission{
    private int num;
    private int cur;
    public Data_QuestMission_RunMeter(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    public int LastCur() {
        return cur;
    }
    public int GetCur() {
        int per = 0;
        if (LevelManager.Instance != null && Data_RecordLevel.Instance != null &&!isNewMission) {
            // The float distance is truncated, e.g. 99.9 meters counts as 99.
            per = (int)Data_RecordLevel.Instance.runMeter;
        }
        if (cumulativeStr == "1") {
            return cur + per;
        }
        else {
            return per;
        }
    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        return GetCur() >= GetNum();
    }
    public override object GetSaveData() {
        if (cumulativeStr == "1") {
            return GetCur();
        }
        return null;
    }
    public override void SetSaveData(object p) {
        if (cumulativeStr == "1") {
            cur = (int)p;
        }
    }
    public override int GetSaveType() {
       
        return 0;
    }
}
/// <summary>
/// 击破怪物数量
/// </summary>
public class Data_QuestMission_BreakNits : Data_QuestMission{
    private int num;
    private int cur;
    public Data_QuestMission_BreakNits(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    public int LastCur()
    {
        return cur;
    }
    public int GetCur() {
        // Unlike the gold, meter and sprite missions, a new mission reports 0 here even when it
        // has a stored total.
        if (isNewMission) {
            return 0;
        }
        int per = 0;
        if (LevelManager.Instance != null && Data_RecordLevel.Instance != null&&!isNewMission) {
            per = Data_RecordLevel.Instance.curGetNitNum;
        }
        if (cumulativeStr == "1") {
            return per + cur;
        }
        else {
            return per;
        }
    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        return GetCur() >= GetNum();
    }
    public override object GetSaveData() {
        if (cumulativeStr == "1") {
            return GetCur();
        }
        return null;
    }

    public override void SetSaveData(object p) {
        if (cumulativeStr == "1") {
            cur = (int)p;
        }
    }
    public override int GetSaveType() {
       
        return 0;
    }
}
/// <summary>
/// 收集精灵数量
/// </summary>
public class Data_QuestMission_CollectSprite : Data_QuestMission {
    private int num;
    private int cur;
    public Data_QuestMission_CollectSprite(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    public int LastCur()
    {
        return cur;
    }
    /// <summary>
    /// Same scheme as the gold mission, using the per-run sprite counter.
    /// </summary>
    public int GetCur() {
        int per = 0;
        if (LevelManager.Instance != null && Data_RecordLevel.Instance != null&&!isNewMission) {
            per = Data_RecordLevel.Instance.curGetSpriteNum;
        }
        if (cumulativeStr == "1") {
            return per + cur;
        }
        else {
            return per;
        }
    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        return GetCur() >= GetNum();
    }
    public override object GetSaveData() {
        if (cumulativeStr == "1") {
            return GetCur();
        }
        return null;
    }
    public override void SetSaveData(object p) {
        if (cumulativeStr == "1") {
            cur = (int)p;
        }
    }
    public override int GetSaveType() {
       
        return 0;
    }
}
/// <summary>
/// 无伤完成里程数
/// </summary>
public class Data_QuestMission_NoHarm : Data_QuestMission {
    /// <summary>
    /// Target distance, compared with the longest stretch run without damage.
    /// </summary>
    private int num;
    public Data_QuestMission_NoHarm(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    /// <summary>
    /// Unlike the counting missions this does not check LevelManager.Instance; it reads the record
    /// whenever one exists.
    /// </summary>
    public float GetMaxNoHarmRunmeter() {
        if (isNewMission) {
            return 0;
        }
        if (Data_RecordLevel.Instance == null) {
            return 0f;
        }
        float[] all = Data_RecordLevel.Instance.curGetHurtRunMeterArray;
        // A leading 0 treats the run start as a mark, so the stretch before the first hit counts.
        // Example: marks [100, 250] at runMeter 400 give gaps 100, 150 and 150, so 150; with no
        // marks the result is the full runMeter.
        float[] newAll = new float[all.Length + 1];
        newAll[0] = 0;
        Array.Copy(all, 0, newAll, 1, all.Length);
        if (newAll.Length == 0) {
            return Data_RecordLevel.Instance.runMeter;
        }
        float curMax = 0;
        // Takes differences of consecutive entries, and the last entry is compared with the
        // current runMeter, so the result is the longest clean stretch when marks are stored in
        // ascending order.
        for (int i = 0; i < newAll.Length; i++) {
            if (i != newAll.Length - 1) {
                curMax = Mathf.Max(curMax, newAll[i + 1] - newAll[i]);
            }
            else {
                curMax = Mathf.Max(curMax, Data_RecordLevel.Instance.runMeter - newAll[i]);
            }
        }
        return curMax;

    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        return GetMaxNoHarmRunmeter() >= GetNum();
    }
    /// <summary>
    /// Progress is per run only, so nothing is saved; GetSaveType returns -1, which matches none of
    /// the stored types.
    /// </summary>
    public override object GetSaveData() {
        return null;
    }
    public override void SetSaveData(object p) {
        
    }

    public override int GetSaveType()
    {
        return -1;
    }
}
/// <summary>
/// 骑乘甲虫击破怪物数量
/// </summary>
public class Data_QuestMission_RideBugNum : Data_QuestMission{
    private int num;
    private int cur;
    public Data_QuestMission_RideBugNum(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    public int LastCur() {
        return cur;
    }
    /// <summary>
    /// Same as the monster-count mission, reading curGetBugNum; a new mission reports 0.
    /// </summary>
    public int GetCur() {
        if (isNewMission) {
            return 0;
        }
        int per = 0;
        if (LevelManager.Instance != null && Data_RecordLevel.Instance != null&&!isNewMission) {
            per = Data_RecordLevel.Instance.curGetBugNum;
        }
        if (cumulativeStr == "1") {
            return per + cur;
        }
        else {
            return per;
        }
    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        return GetCur() >= GetNum();
    }
    public override object GetSaveData() {
        if (cumulativeStr == "1") {
            return GetCur();
        }
        return null;
    }
    public override void SetSaveData(object p) {
        if (cumulativeStr == "1") {
            cur = (int)p;
        }
    }
    public override int GetSaveType() {
       
        return 0;
    }
}
/// <summary>
/// 击破方块数量
/// </summary>
public class Data_QuestMission_BreakStone : Data_QuestMission{
    private int num;
    private int cur;
    public Data_QuestMission_BreakStone(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    public int LastCur() {
        return cur;
    }
    /// <summary>
    /// Same as the monster-count mission, reading curGetStoneNum; a new mission reports 0.
    /// </summary>
    public int GetCur() {
        if (isNewMission) {
            return 0;
        }
        int per = 0;
        if (LevelManager.Instance!=null&&Data_RecordLevel.Instance!=null&&!isNewMission) {
            per = Data_RecordLevel.Instance.curGetStoneNum;
        }
        if (cumulativeStr == "1") {
            return per + cur;
        }
        else {
            return per;
        }
    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        return GetCur() >= GetNum();
    }
    public override object GetSaveData() {
        if (cumulativeStr == "1") {
            return GetCur();
        }
        return null;
    }
    public override void SetSaveData(object p) {
        if (cumulativeStr == "1") {
            cur = (int)p;
        }
    }
    public override int GetSaveType() {
       
        return 0;
    }
}
/// <summary>
/// 骑乘治疗精灵击破怪物数量
/// </summary>
public class Data_QuestMission_RideZhiliaoNum : Data_QuestMission{
    private int num;
    private int cur;
    public Data_QuestMission_RideZhiliaoNum(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    public int LastCur() {
        return cur;
    }
    /// <summary>
    /// Same as the monster-count mission, reading curGetZhiliaoNum; a new mission reports 0.
    /// </summary>
    public int GetCur() {
        if (isNewMission) {
            return 0;
        }
        int per = 0;
        if (LevelManager.Instance != null && Data_RecordLevel.Instance != null&&!isNewMission) {
            per = Data_RecordLevel.Instance.curGetZhiliaoNum;
        }
        if (cumulativeStr == "1") {
            return per + cur;
        }
        else {
            return per;
        }
    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        return GetCur() >= GetNum();
    }
    public override object GetSaveData() {
        if (cumulativeStr == "1") {
            return GetCur();
        }
        return null;
    }
    public override void SetSaveData(object p) {
        if (cumulativeStr == "1") {
            cur = (int)p;
        }
    }
    public override int GetSaveType() {
       
        return 0;
    }
}
/// <summary>
/// 骑乘蜜蜂击破怪物数量
/// </summary>
public class Data_QuestMission_RideBeeNum : Data_QuestMission{
    private int num;
    private int cur;
    public Data_QuestMission_RideBeeNum(string[] p):base(p) {
        num = int.Parse(paramStr);
    }
    public int GetNum() {
        return num;
    }
    public int LastCur() {
        return cur;
    }
    /// <summary>
    /// Same as the monster-count mission, reading curGetBeeNum; a new mission reports 0.
    /// </summary>
    public int GetCur() {
        if (isNewMission) {
            return 0;
        }
        int per = 0;
        if (LevelManager.Instance != null && Data_RecordLevel.Instance != null&&!isNewMission) {
            per = Data_RecordLevel.Instance.curGetBeeNum;
        }
        if (cumulativeStr == "1") {
            return per + cur;
        }
        else {
            return per;
        }
    }
    public override bool CanRandom() {
        return true;
    }
    public override bool CanFinish() {
        return GetCur() >= GetNum();
    }
    public override object GetSaveData() {
        if (cumulativeStr == "1") {
            return GetCur();
        }
        return null;
    }
    public override void SetSaveData(object p) {
        if (cumulativeStr == "1") {
            cur = (int)p;
        }
    }

    /// <summary>
    /// 0 makes the caller write the stored total with PlayerPrefs.SetInt.
    /// </summary>
    public override int GetSaveType() {

        return 0;
    }
}
