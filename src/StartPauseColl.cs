/*
 * A screen-wide press target used before play starts. Presses go to FristMoveMe.ClickScreen, and
 * the object disables itself once the game state is GameRuning. Start resets canMoveME to false.
 */
using UnityEngine;

public class StartPauseColl : MonoBehaviour
{
    public static bool canMoveME = false;
    public StartPauseColl()
    {
    }




    void Start()
    {
        canMoveME = false;
    }

    void OnPress(bool p)
    {
        if (p)
        {
            // When no FristMoveMe exists in the scene, the press is ignored.
            FristMoveMe fristME = FindObjectOfType<FristMoveMe>();
            if (fristME != null)
                fristME.ClickScreen();
        }
    }

    void Update()
    {
        if (LevelManager.Instance != null && LevelManager.Instance.gameState == GameConst.GameState.GameRuning)
        {
            // Once disabled, Update stops too, so the object stays off until something re-enables
            // it.
            gameObject.SetActive(false);
        }
    }
}
