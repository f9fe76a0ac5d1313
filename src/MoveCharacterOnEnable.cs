/*
 * Whenever enabled, scrolls the character panel horizontally to one character: the one with an
 * upgrade tip if GameUlti reports one, otherwise the latest unlocked character from Data_record.
 * Index i maps to a drag amount of (i−1)/6, so index 4 gives 0.5; the vertical amount comes from
 * the content pivot.
 */
using UnityEngine;


public class MoveCharacterOnEnable : MonoBehaviour
{
    public UIScrollView characterPanel;
    

    void OnEnable()
    {
        if (characterPanel != null)
        {
            int tipIndex = -1;
            bool hastip = GameUlti.HasCUpgrateTip(ref tipIndex);  //看看角色是否升级了
            if(hastip)
            {
                Vector2 offset = NGUIMath.GetPivotOffset(characterPanel.contentPivot);
                offset.x = (tipIndex - 1) / 6f;
                characterPanel.SetDragAmount(offset.x, 1f - offset.y, false);              
                characterPanel.SetDragAmount(offset.x, 1f - offset.y, true);  //更新右侧滑动条
            }
            else
            {
                Vector2 offset = NGUIMath.GetPivotOffset(characterPanel.contentPivot);
                offset.x = (Data_record.Instance.unLockCharacterID - 1) / 6f;
                characterPanel.SetDragAmount(offset.x, 1f - offset.y, false);
                characterPanel.SetDragAmount(offset.x, 1f - offset.y, true);
            }
          
        }
    }
}
