/*
 * Button click stores its chosen use in the static SetQuestsChildrenActive.useFor.
 */
using UnityEngine;

public class Btn_SetQuestUse : MonoBehaviour {

    public SetQuestsChildrenActive.Enum_Use useFor;

    public void OnClick()
    {
        SetQuestsChildrenActive.useFor = useFor;
    }
}
