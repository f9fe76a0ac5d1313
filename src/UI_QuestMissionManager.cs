using UnityEngine;

public static class UI_QuestMissionManager
{
    /// <summary>
    /// Shows or hides the quests panel; on enable its SetQuestsChildrenActive picks the group.
    /// </summary>
    public static void ShowQuestPanel(Transform panel, bool show)
    {
        panel.gameObject.SetActive(show);
    }
}
