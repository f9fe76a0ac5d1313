/*
 * Passes mouse button down and up queries and the mouse position straight to UnityEngine.Input,
 * adding nothing of its own.
 */
using UnityEngine;

public static class GameInput
{
    public static bool GetMouseButtonDown(int button)
    {
        return Input.GetMouseButtonDown(button);
    }

    public static bool GetMouseButtonUp(int button)
    {
        return Input.GetMouseButtonUp(button);
    }

    public static Vector3 mousePosition
    {
        get { return Input.mousePosition; }
    }
}
