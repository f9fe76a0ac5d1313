using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh process: no objects, no prefs, time at 0, the services' stand-ins
/// reset, and the game's static flags at their first values.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Reset();
        EngineHost.RegisterScene("Main_level", Program.BuildMainLevel);
        EngineHost.RegisterScene("L1", Program.BuildL1);
    }

    public void Dispose()
    {
        Reset();
    }

    static void Reset()
    {
        EngineHost.Reset();
        Together.TGSDK.Reset();
        UnityEngine.Purchasing.BillingStore.Reset();
        Global.lastBattleLevelName = "";
        Global.loadName = "";
        Global.needShowLevelModel = Global.needOpenUpgrade = Global.needShowNextLevel = false;
        GameSpeed.otherTimeScale = 1;
        Me.isMouseDown = Me.touchedJJ = false;
        UIJump.IsCongci = false;
        SetQuestsChildrenActive.useFor = SetQuestsChildrenActive.Enum_Use.missionBtn;
        Localization.language = "English";
    }

    protected static GameObject Obj(string name, GameObject parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    protected static T Add<T>(GameObject parent = null, string name = null) where T : Component
    {
        return Obj(name ?? typeof(T).Name, parent).AddComponent<T>();
    }

    protected static GameObject Find(string path)
    {
        return GameObject.Find(path);
    }

    /// <summary>Loads L1 and taps the screen; the battle runs with the mouse held.</summary>
    protected static GameObject StartL1()
    {
        Application.LoadLevel("L1");
        EngineHost.Step();
        Input.SetMouseButton(true);
        Find("StartPauseColl").SendMessage("OnPress", true);
        EngineHost.Step();
        return Find("Me");
    }
}
