/*
 * Holds two inspector-filled arrays of Data_QuestMission entries.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour
{
    public Data_QuestMission[] clasicalMission;
    public Data_QuestMission[] outlastMission;
}
