using UnityEngine;

public static class UI_QuestMissionManager
{
    /// <summary>
    /// Shows or hides the quests panel; on enable its SetQuestsChildrenActive picks the group.
    /// </summary>
    public static void ShowQuestPanel(Transform panel, bool show)
    {
        // The panel is found only while active, so showing it re-enables it for the group to be picked again.
        if (show)
        {
            panel.gameObject.SetActive(false);
        }
        panel.gameObject.SetActive(show);
    }
}
