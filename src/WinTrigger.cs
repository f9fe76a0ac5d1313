/*
 * Ends the level on touch. The win effect is hidden at start, and an object tagged "Me" entering
 * the trigger calls LevelManager.Instance.Gameover and then shows the effect.
 */
using UnityEngine;

public class WinTrigger : MonoBehaviour
{
    public GameObject winEff;

    // Use this for initialization
    void Start()
    {
        if (winEff != null)
        {
            winEff.SetActive(false);
        }
        else
        {
            // Logs an error when winEff is unassigned, since OnTriggerEnter2D later calls
            // SetActive on it.
            Debug.LogError("go name:" + gameObject.name + ". wineff is null");
        }
    }

    void OnTriggerEnter2D(Collider2D Coll)
    {
        if (Coll.gameObject.tag == "Me")
        {
            LevelManager.Instance.Gameover();
            winEff.SetActive(true);
        }
    }



    public WinTrigger()
    {
    }
}
