/*
 * Debug OnGUI panel that shows PlayerSystem's current character id and has a button to select
 * wantedcharacterid.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    public string wantedcharacterid = "2";

    void OnGUI()
    {
        GUILayout.Label("当前的角色ID：" + PlayerSystem.Instance.curCharacterID);
        if (GUILayout.Button("修改角色ID"))
        {
            PlayerSystem.Instance.SelectCharacter(wantedcharacterid);
        }
    }
}
