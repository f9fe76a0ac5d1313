using UnityEngine;

public class FristMoveMe : MonoBehaviour
{
    /// <summary>
    /// The first tap starts the battle; later ones do nothing.
    /// </summary>
    public void ClickScreen()
    {
        if (LevelManager.Instance != null)
        {
            LevelManager.Instance.StartBattle();
        }
    }
}
