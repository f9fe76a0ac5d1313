// The start: plays the engine's part for the game's scripts through the engine stand-in
// (stubs/UnityEngine). It puts the Main_level and L1 scenes together from the game's own
// components, clicks through the settings and plays L1 to its end.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Creates a named object with the given components. It is attached with worldPositionStays
    /// false, so the child keeps its own local transform; this hierarchy is what the path lookups
    /// later rely on.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    /// <summary>
    /// Builds Main_level when that scene loads. It wires MainLevelManager's menus to objects under
    /// "UI Root", so the play menu's setup button is found as "UI Root/playMenu/setup".
    /// </summary>
    public static void BuildMainLevel()
    {
        GameObject uiRoot = Obj("UI Root", null, typeof(UIRoot));
        GameObject main = Obj("MainLevel", null);
        Obj("Eff Camera", main, typeof(Camera));
        var manager = main.AddComponent<MainLevelManager>();
        manager.playMenu = Obj("playMenu", uiRoot, typeof(Animation));
        manager.levelMenu = Obj("levelMenu", uiRoot);
        manager.upgradeMenu = Obj("upgradeMenu", uiRoot);
        manager.musicplay = Obj("musicplay", main, typeof(AudioSource));
        manager.uiroot = Obj("uiroot", uiRoot);
        manager.levelsroot = Obj("levelsroot", Obj("levels", manager.levelMenu, typeof(UIPanel)));
        GameObject settings = Obj("setup", manager.playMenu, typeof(UIButton));
        // Clicking setup calls ShowSetUP, after which Main looks for "UI
        // Root/SetUp(Clone)/soundbutton".
        UIEventListener.Get(settings).onClick += go => manager.ShowSetUP();

        GameObject store = Obj("store", uiRoot, typeof(Animation));
        var uiStore = store.AddComponent<UIStore>();
        // Each row name becomes a child of the store. The label lookups below find rows by these
        // names, so a renamed row makes Find return null and the lookup throw.
        foreach (string row in new[] { "doublegold", "a", "b", "c", "d" })
        {
            GameObject rowGo = Obj(row, store, typeof(BoxCollider2D));
            Obj("BG", rowGo, typeof(UIButton));
        }
        uiStore.label_double = Obj("label", store.transform.Find("doublegold").gameObject).AddComponent<UILabel>();
        uiStore.label_gold1 = Obj("label", store.transform.Find("a").gameObject).AddComponent<UILabel>();
        uiStore.label_gold2 = Obj("label", store.transform.Find("b").gameObject).AddComponent<UILabel>();
        uiStore.label_dim1 = Obj("label", store.transform.Find("c").gameObject).AddComponent<UILabel>();
        uiStore.label_dim2 = Obj("label", store.transform.Find("d").gameObject).AddComponent<UILabel>();
        uiStore.go_double = Obj("bought", store.transform.Find("doublegold").gameObject);

        Obj("tili manager", null, typeof(TiliManager));
        Obj("adm", null, typeof(adm));
    }

    /// <summary>
    /// Builds L1. Camera objects nest as MainCamGroup/Cam/CamShake/MainCamera, matching the
    /// "Cam/CamShake" path GameCam looks up in Awake.
    /// </summary>
    public static void BuildL1()
    {
        GameObject camGroup = Obj("MainCamGroup", null);
        GameObject cam = Obj("Cam", camGroup);
        // rockPos sits 12 units above Cam.
        Obj("rockPos", cam).transform.localPosition = new Vector3(0, 12, 0);
        GameObject mainCamera = Obj("MainCamera", Obj("CamShake", cam), typeof(Camera));
        mainCamera.tag = "MainCamera";
        Obj("Sblood", mainCamera, typeof(SpriteRenderer));
        // GameCam is added after its children exist, so its lookup of CamShake succeeds.
        camGroup.AddComponent<Doodle_Jump.GameCam>();

        GameObject uiRoot = Obj("UI Root", null, typeof(UIRoot));
        GameObject icon = Obj("Spridericon", uiRoot, typeof(AudioSource));
        Obj("c2", Obj("SpriderCrash", icon), typeof(UISprite));

        var grm = Obj("GRM", null).AddComponent<GRM>();
        // GameUlti's GetGameCam and GetUICam return these two cameras.
        grm.gameCam = mainCamera.GetComponent<Camera>();
        grm.uiCam = Obj("Camera", uiRoot, typeof(Camera)).GetComponent<Camera>();

        Obj("GameCenter", null, typeof(GameCenter));

        GameObject me = Obj("Me", null, typeof(Rigidbody2D), typeof(CircleCollider2D));
        me.tag = "Me";
        me.AddComponent<Me_Gold>().rends = new Renderer[] { me.AddComponent<SpriteRenderer>() };
        me.AddComponent<Me_MC>().MCEff = Obj("MCEff", me, typeof(ParticleSystem)).transform;
        me.AddComponent<Me>();

        GameObject spider = Obj("Sprider", null, typeof(Rigidbody2D), typeof(AudioSource), typeof(Animation));
        // The spider starts 20 units below the origin; GameCam's spriderDis is the camera's y
        // minus this y.
        spider.transform.position = new Vector3(0, -20, 0);
        GameObject body = Obj("spiderbody", spider, typeof(Animator));
        Obj("headAnm", Obj("Spider", body), typeof(Animator));
        spider.AddComponent<Sprider>();

        Obj("StartPauseColl", null, typeof(StartPauseColl), typeof(FristMoveMe));
        GameObject win = Obj("WinTrigger", null, typeof(BoxCollider2D));
        // Main treats the player as having won once its y reaches 40.
        win.transform.position = new Vector3(0, 40, 0);
        win.AddComponent<WinTrigger>().winEff = Obj("winEff", win);
        var fallRock = Obj("FallRock", null, typeof(AudioSource)).AddComponent<FallRock>();
        fallRock.fallRock = new[] { Obj("rock", null) };

        // LevelManager is created last so that its Awake finds Me for the start point. The loaded
        // scene name "L1" makes it a story level, and its row is read from the level table.
        Obj("LevelManager", null, typeof(LevelManager));
    }

    static void Main()
    {
        // Loading a registered name runs its builder.
        EngineHost.RegisterScene("Main_level", BuildMainLevel);
        EngineHost.RegisterScene("L1", BuildL1);

        Debug.Log("== loading Main_level");
        Application.LoadLevel("Main_level");
        // Advances two simulated seconds of frames so Awake and Start have run before the menu is
        // checked.
        EngineHost.StepSeconds(2);
        Debug.Log("main menu started, play menu shown: " + (GameObject.Find("UI Root/playMenu") != null));

        // Sends the click a UIButton would receive, which reaches the listener attached in
        // BuildMainLevel.
        GameObject.Find("UI Root/playMenu/setup").SendMessage("OnClick");
        EngineHost.StepSeconds(1);
        GameObject.Find("UI Root/SetUp(Clone)/soundbutton").SendMessage("OnClick");
        Debug.Log("sound toggled: volume " + AudioListener.volume + ", audioOffOn " + PlayerPrefs.GetInt("audioOffOn"));

        Debug.Log("== loading L1");
        Application.LoadLevel("L1");
        // One step lets L1's objects run Awake and Start before input arrives.
        EngineHost.Step();
        Input.SetMouseButton(true);
        // Presses the start area the way a tap on the screen would.
        GameObject.Find("StartPauseColl").SendMessage("OnPress", true);
        GameObject me = GameObject.Find("Me");
        GameObject win = GameObject.Find("WinTrigger");
        // Runs at most 600 frames and stops early once the run reaches GameOver.
        for (int i = 0; i < 600 && LevelManager.Instance.gameState != GameConst.GameState.GameOver; i++)
        {
            EngineHost.Step();
            // The engine's physics would report the player reaching the trigger.
            if (me.transform.position.y >= win.transform.position.y)
            {
                // This is sent on every frame the player is at or above the trigger;
                // LevelManager.Gameover ignores repeat calls.
                win.SendMessage("OnTriggerEnter2D", me.GetComponent<Collider2D>());
            }
        }
        Debug.Log("== done");
    }
}
