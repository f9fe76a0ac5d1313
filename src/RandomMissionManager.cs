/*
 * Keeps three endless-mode missions alive across scenes and persists them in PlayerPrefs.
 * CreateInstance builds the single DontDestroyOnLoad object, loads the missions with
 * CheckMissions, and subscribes a handler that clears every mission's new flag on a scene change.
 * New ids are drawn by GetRandomID from a comma-separated pool; when the pool is empty it is
 * refilled from the next difficulty level's list, and ordinary draws remove the chosen id. Save
 * writes each mission's id and, for cumulative missions, its progress, under keys made of SaveKey
 * plus a slot index 0 to 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
public class RandomMissionManager : MonoBehaviour {
    public const bool useOld = true;
    /// <summary>
    /// PlayerPrefs key holding the pool of ids still to be handed out, comma separated.
    /// </summary>
    public const string DLIdList = "DDDiffcyIDlist";
    /// <summary>
    /// PlayerPrefs key holding the current difficulty level as an integer string.
    /// </summary>
    public const string CurDifficultKey = "CODiffcylt";
    [NonSerialized]
    public Data_QuestMission[] endlessMissionDatas;
    public static RandomMissionManager Instance { get; private set; }
    public static void CreateInstance() {
        Debug.Log("create RandomMissionManager");
        // Later calls do nothing, so missions are loaded and the scene handler added only once.
        if (Instance == null) {
            GameObject go = new GameObject("randomManager");
            DontDestroyOnLoad(go);
            Instance = go.AddComponent<RandomMissionManager>();
            // Loads before subscribing, so the scene handler runs only after the array exists.
            Instance.CheckMissions();
            SceneManager.activeSceneChanged += Instance.OnChangeScene;
        }
    }
    void OnChangeScene(Scene arg0, Scene arg1) {
        SetAllMissionNotNew();
    }
    /// <summary>
    /// Clearing isNewMission lets GetCur count live run progress again.
    /// </summary>
    void SetAllMissionNotNew() {
        for (int i = 0; i < endlessMissionDatas.Length; i++) {
            endlessMissionDatas[i].isNewMission = false;
        }
        Debug.Log("啦啦啦");
    }
    void OnDestroy() {
        if (Instance == this) {
            Instance = null;
        }
    }
    string SaveKey() {
        return "RandomMissionManager";
    }
    /// <summary>
    /// GetSaveData of a cumulative mission includes the current run's counter, so this stores the
    /// combined total.
    /// </summary>
    public void Save() {
        int num = 3;
        for (int i = 0; i < num; i++) {
            Data_QuestMission mission = endlessMissionDatas[i];
            if (mission == null)
                continue;
            string key = SaveKey() + "endless_savedata" + i;
            string idKey = SaveKey() + "endless_id" + i;
            Debug.Log(string.Format("save mission id {0} : {1}", i, idKey));
            PlayerPrefs.SetString(idKey, mission.id);
            // A non-cumulative mission deletes any leftover progress key, so a later cumulative
            // mission in the slot does not load it.
            if (mission.cumulativeStr == "1") {
                object saveOne = mission.GetSaveData();
                // Type 0 unboxes to int; type -1, used by the no-damage mission, matches no case
                // and writes nothing.
                switch (mission.GetSaveType()) {
                    case 0:
                        int intValue = (int)saveOne;
                        Debug.Log(string.Format("save mission value {0}:{1}", i, intValue));
                        PlayerPrefs.SetInt(key, intValue);
                        break;
                    case 1:
                        float floatValue = (float)saveOne;
                        Debug.Log(string.Format("save mission value {0}:{1}", i, floatValue));
                        PlayerPrefs.SetFloat(key, floatValue);
                        break;
                    case 2:
                        string stringValue = saveOne as string;
                        Debug.Log(string.Format("save mission value {0}:{1}", i, stringValue));
                        PlayerPrefs.SetString(key, stringValue);
                        break;
                    default:
                        break;
                }
            }
            else if (PlayerPrefs.HasKey(key)) {
                PlayerPrefs.DeleteKey(key);
            }
        }
    }
    /// <summary>
    /// 刷新指定任务
    /// </summary>
    internal void ResetMission(bool isguangao, int index) {
        // With isguangao false the slot gets an ordinary draw that removes its id from the pool.
        // With it true the draw avoids the three current missions. Either way the slot's stored id
        // is updated at the end.
        string keyID = SaveKey() + "endless_id" + index.ToString();  //index 是0,1,2
        Data_QuestMission mission;
        bool isCurrent;
        string restid = "1000";
        if (isguangao) {
            string curId = PlayerPrefs.GetString(keyID);
            string curDifficult = Data_Util.GetEndlessMission(curId).difficultStr;
            // Ids currently stored in all three slots, read from PlayerPrefs rather than from
            // endlessMissionDatas.
            string[] missTable = { string.Empty, string.Empty, string.Empty };
            for (int i = 0; i < 3; i++) {
                missTable[i] = PlayerPrefs.GetString(SaveKey() + "endless_id" + i.ToString());
            }
            string id_list = PlayerPrefs.GetString(DLIdList);
            // An empty pool is refilled by GetRandomID; a draw with true never removes the chosen
            // id from the pool.
            if (id_list == string.Empty) {
                restid =  GetRandomID(true);
            } else {
                int count = id_list.Split(',').Length;
                // One id left: if it is this slot's own mission, fall back to an ordinary draw,
                // which also saves the slot. Otherwise take that id and make this slot's old id
                // the whole pool, e.g. pool "17" with slot "5" takes 17 and leaves "5".
                if (count == 1) {
                    if (curId == id_list) {
                        ResetMission(false, index);
                        restid = endlessMissionDatas[index].id;
                    } else {
                        restid = id_list;
                        PlayerPrefs.SetString(DLIdList, missTable[index]);
                    }
                } else {
                    restid =  GetRandomID(true);
                }
            }
            mission = Data_Util.GetEndlessMission(restid);
            isCurrent = isArrayItem(mission.id, missTable);
            // Redraws until the mission differs from all three stored ids.
            while (isCurrent) {
                // A list of current missions only is used up, as an empty one is.
                if (Array.TrueForAll(PlayerPrefs.GetString(DLIdList).Split(','), id => isArrayItem(id, missTable))) {
                    PlayerPrefs.SetString(DLIdList, string.Empty);
                }
                restid = GetRandomID(true);
                mission = Data_Util.GetEndlessMission(restid);
                isCurrent = isArrayItem(mission.id, missTable);
            }
            endlessMissionDatas[index] = mission;
        }
        else {
            restid = GetRandomID(false);
            endlessMissionDatas[index] = Data_Util.GetEndlessMission(restid);
        }
        // The slot's progress key is left as is until the next Save rewrites or deletes it.
        PlayerPrefs.SetString(keyID, endlessMissionDatas[index].id);
    }

    /// <summary>
    /// Replaces the array. A stored id that resolves to a mission is kept, and when it is
    /// cumulative its progress is restored by save type. Empty or unresolved slots then get a fresh
    /// random mission whose id is saved at once.
    /// </summary>
    public void CheckMissions() {
        //暂时只有三个
        int num = 3;
        endlessMissionDatas = new Data_QuestMission[num];
        for (int i = 0; i < num; i++) {//拿到任务类表
            string key = SaveKey() + "endless_savedata" + i;
            string idKey = SaveKey() + "endless_id" + i;
            if (PlayerPrefs.HasKey(idKey)) {
                string idString = PlayerPrefs.GetString(idKey);
                endlessMissionDatas[i] = Data_Util.GetEndlessMission(idString);
                Debug.Log("load mission id :" + idString);
                // Progress applies only to cumulative missions, matching what Save writes.
                if (endlessMissionDatas[i] != null&&endlessMissionDatas[i].cumulativeStr=="1") {
                    if (PlayerPrefs.HasKey(key)) {
                        switch (endlessMissionDatas[i].GetSaveType()) {
                            case 0:
                                int intValue = PlayerPrefs.GetInt(key);
                                Debug.Log("mission " + i + " value:" + intValue);
                                endlessMissionDatas[i].SetSaveData(intValue);
                                break;
                            case 1:
                                float floatValue = PlayerPrefs.GetFloat(key);
                                Debug.Log("mission " + i + " value:" + floatValue);
                                endlessMissionDatas[i].SetSaveData(floatValue);
                                break;
                            case 2:
                                string stringValue = PlayerPrefs.GetString(key);
                                Debug.Log("mission " + i + " value:" + stringValue);
                                endlessMissionDatas[i].SetSaveData(stringValue);
                                break;
                            default:
                                break;
                        }
                    }
                }

            }
        }
        for (int i = 0; i < num; i++) {
            if (endlessMissionDatas[i] == null) {//取出的条目为空时生成新任务并保存
                endlessMissionDatas[i] = GetNewMission();
                string idKey = SaveKey() + "endless_id" + i;
                PlayerPrefs.SetString(idKey, endlessMissionDatas[i].id);
            }
        }

    }
    /// <summary>
    /// 随机生成一条新任务
    /// </summary>
    /// <returns></returns>
    public Data_QuestMission GetNewMission() {
        Data_QuestMission currentMission = Data_Util.GetEndlessMission(GetRandomID(false));
        Debug.Log("public Data_QuestMission GetNewMission 176");
        return currentMission;
    }

    /// <summary>
    /// The first read stores and returns "0"; GetRandomID parses the value with int.Parse, so it
    /// must stay an integer string.
    /// </summary>
    public string GetDifficultLevel() {
        if (PlayerPrefs.HasKey(CurDifficultKey)) { return PlayerPrefs.GetString(CurDifficultKey); } else {
            PlayerPrefs.SetString(CurDifficultKey, "0"); return "0"; }
    }
    public void SetDifficultLevel(string level) {
        PlayerPrefs.SetString(CurDifficultKey, level);
    }

    /// <summary>
    /// Removes every occurrence of id, e.g. "4,7,9" without 7 becomes "4,9"; a pool of one entry is
    /// cleared. At level "3" a pool of exactly three entries is left untouched.
    /// </summary>
    void NewDifficultIDList(string id) {
        string level = GetDifficultLevel();
        string idList = PlayerPrefs.GetString(DLIdList);
        string[] ids = idList.Split(',');
        if(level == "3" && ids.Length == 3) { return; }
        if (ids.Length > 1) {
            idList = string.Join(",", Array.FindAll(ids, s => s != id));
            PlayerPrefs.SetString(DLIdList, idList);
        }
        else {
            PlayerPrefs.SetString(DLIdList, string.Empty);
        }
    }
    //-----------------------------------------------得到一组随机序列
    string GetRandomID(bool isguangao)
    {
        // A non-empty pool is used as is; Random.Range with int bounds excludes the upper one, so
        // any entry can be picked.
        string idList = PlayerPrefs.GetString(DLIdList);
        int level = int.Parse(GetDifficultLevel());        
        if (idList != string.Empty) {
            string[] ids = idList.Split(',');
            int index;
            if (ids.Length > 1) {
                index = UnityEngine.Random.Range(0, ids.Length);
            } else {
                index = 0;
            }
            if (!isguangao) { NewDifficultIDList(ids[index]); }
            Debug.Log(PlayerPrefs.GetString(DLIdList));
            return ids[index];
        }         
        //------------------ 紧急添加  恢复任务
        while (idList == string.Empty)
        {
            if (level <= 5)
            {
                level++;
                idList = Data_Util.GetDifficultLevelStringID(level.ToString());
            }
            else
            {
                // Every level is used up: start over at the first.
                level = 1;
                idList = Data_Util.GetDifficultLevelStringID(level.ToString());
                break;
            }
        }
        
        // The refilled pool and its level are saved before the draw, so the removal below acts on
        // the new pool.
        PlayerPrefs.SetString(DLIdList, idList);
        SetDifficultLevel(level.ToString());
        //-------------------------紧急添加  结束
        string[] newIds = idList.Split(',');
        int newIndex;
        if (newIds.Length > 1)
        {
            newIndex = UnityEngine.Random.Range(0, newIds.Length);
        }
        else
        {
            newIndex = 0;
        }

        if(!isguangao) { NewDifficultIDList(newIds[newIndex]); }
        Debug.Log(PlayerPrefs.GetString(DLIdList));
        return newIds[newIndex];
    }
    /// <summary>
    /// Linear scan with ordinal string equality; an empty array gives false.
    /// </summary>
    bool isArrayItem(string str, string[] arr) {
        bool found = false;
        for (int i = 0; i < arr.Length; i++) {
            if (str == arr[i]) {
                found = true;
            }
        }
        return found;
    }
}
