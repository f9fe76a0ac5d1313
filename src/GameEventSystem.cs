/*
 * Holds the onBreakOut callback, which PlayerSystem exposes as eventSys for subscribers.
 */
using UnityEngine;
using System;

public class GameEventSystem {

    public Action onBreakOut;
}
