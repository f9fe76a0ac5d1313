/*
 * Tests for a run on level L1: ending it through the win trigger or the spider, the player's
 * sparks and blink, the time-scale rules for release, slow time, pause and death, and the spider's
 * gravity bands, crash countdown and hit push. The last test checks the difficulty ramp. Most
 * tests start from StartL1 and send Unity messages directly with SendMessage instead of waiting
 * for physics. They then step the engine by frames or seconds and read state from LevelManager,
 * GameCenter, GameSpeed and the Sprider singleton.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void WinTriggerEndsTheRunAndCountsTheLevel()
    {
        GameObject me = StartL1();
        Assert.Equal(GameConst.GameState.GameRuning, LevelManager.Instance.gameState);
        EngineHost.StepSeconds(0.5f);
        // The player rises once the run starts, so y is above zero after half a second.
        Assert.True(me.transform.position.y > 0);

        // The trigger is fired by message with the player's collider, so no physical overlap is
        // needed.
        Find("WinTrigger").SendMessage("OnTriggerEnter2D", me.GetComponent<Collider2D>());

        Assert.Equal(GameConst.GameState.GameOver, LevelManager.Instance.gameState);
        // A win adds one to the level's finish count and records L1 as the last battle level.
        Assert.Equal(1, Data_Util.GetLevelData("L1").FinishCount);
        Assert.Equal("L1", Global.lastBattleLevelName);
        Assert.True(Find("WinTrigger/winEff").activeSelf);
    }

    [Fact]
    public void SpiderTouchEndsTheRunAndThePlayerBlinks()
    {
        GameObject me = StartL1();
        // SpriderKill is added before the touch, so this contact is what ends the run.
        Find("Sprider").AddComponent<SpriderKill>();
        Find("Sprider").SendMessage("OnTriggerEnter2D", me.GetComponent<Collider2D>());

        Assert.Equal(GameConst.GameState.GameOver, LevelManager.Instance.gameState);
        Assert.True(GameCenter.instance.nowBlood <= 0);
        // A loss leaves the finish count at 0 and records exactly one hurt entry.
        Assert.Equal(0, Data_Util.GetLevelData("L1").FinishCount);
        Assert.Single(Data_RecordLevel.Instance.curGetHurtRunMeterArray);
        var rend = me.GetComponent<SpriteRenderer>();
        bool seenOff = false;
        // Over ten frames the renderer must be off at least once; two seconds later the blink has
        // ended and the renderer is on.
        for (int i = 0; i < 10; i++)
        {
            EngineHost.Step();
            seenOff |= !rend.enabled;
        }
        Assert.True(seenOff);
        EngineHost.StepSeconds(2);
        Assert.True(rend.enabled);

        LevelManager.Instance.Mainmenu_Upgrade();
        EngineHost.Step();
        // After the upgrade call the upgrade menu is active and no levelMenu object is found under
        // UI Root.
        Assert.True(Find("UI Root/upgradeMenu").activeSelf);
        Assert.Null(Find("UI Root/levelMenu"));
    }

    [Fact]
    public void TouchingABoardSparks()
    {
        GameObject me = StartL1();
        // The collision is sent by message with a board tagged Broud. Emission jumps to 90 and is
        // back at 0 ten frames later.
        var board = new GameObject("board") { tag = "Broud" };
        me.SendMessage("OnCollisionEnter2D", new Collision2D(board));
        EngineHost.Step();
        var sparks = me.transform.Find("MCEff");
        Assert.Equal(90, sparks.GetComponent<ParticleSystem>().emissionRate);
        EngineHost.Step(10);
        Assert.Equal(0, sparks.GetComponent<ParticleSystem>().emissionRate);
    }

    [Fact]
    public void ReleaseSlowsTimeToTheFloorAndHoldingClimbsBack()
    {
        StartL1();
        EngineHost.StepSeconds(1);
        Input.SetMouseButton(false);
        EngineHost.Step();
        // Each FixedUpdate message is one fixed step of the rule.
        GameObject speed = GameSpeed.Instance.gameObject;
        // Release trace: each fixed step takes 0.1 off, so nine steps give 0.1. The next two steps
        // end at the floor of 0.005 rather than at 0 or below, and Time.timeScale follows.
        Assert.Equal(1, GameSpeed.otherTimeScale);
        for (int i = 1; i <= 9; i++)
        {
            speed.SendMessage("FixedUpdate");
            Assert.Equal(1 - 0.1f * i, GameSpeed.otherTimeScale, 3);
        }
        speed.SendMessage("FixedUpdate");
        speed.SendMessage("FixedUpdate");
        Assert.Equal(0.005f, GameSpeed.otherTimeScale);
        Assert.Equal(0.005f, Time.timeScale);

        // Holding again adds 0.05 per fixed step: 0.005 + 2 × 0.05 = 0.105.
        Input.SetMouseButton(true);
        EngineHost.Step();
        speed.SendMessage("FixedUpdate");
        speed.SendMessage("FixedUpdate");
        Assert.Equal(0.105f, GameSpeed.otherTimeScale, 3);
        Assert.Equal(0.105f, Time.timeScale, 3);
    }

    [Fact]
    public void SlowTimeHoldsTheScaleAtPointFour()
    {
        StartL1();
        EngineHost.StepSeconds(1);
        // After the slow-time button, a few frames settle both scales at 0.4.
        Add<UISlowTime>().SendMessage("OnClick");
        EngineHost.Step(3);
        Assert.Equal(0.4f, GameSpeed.otherTimeScale);
        Assert.Equal(0.4f, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestoresIt()
    {
        GameObject me = StartL1();
        var ui = Add<BattleUI>();
        ui.pauseButton = Obj("pause");
        EngineHost.StepSeconds(1);
        ui.pauseButton.SendMessage("OnClick");
        EngineHost.Step(2);
        // Pause sets the scale to 0.00001, not 0, and the player's height stays the same to two
        // decimals over a second.
        Assert.Equal(0.00001f, Time.timeScale, 6);
        float y = me.transform.position.y;
        EngineHost.StepSeconds(1);
        Assert.Equal(y, me.transform.position.y, 2);

        ui.pauseButton.SendMessage("OnClick");
        EngineHost.Step();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void DeathHalvesTimeForTwoRealSeconds()
    {
        GameObject me = StartL1();
        EngineHost.StepSeconds(1);
        // AddHP(−3, 0) kills the player. The scale reads 0.5 at 1.8 s and is back to 1 at 2.2 s,
        // which brackets the two-second slow-down.
        me.GetComponent<Me>().AddHP(-3, 0);
        EngineHost.StepSeconds(1.8f);
        Assert.Equal(0.5f, Time.timeScale);
        EngineHost.StepSeconds(0.4f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SpiderGravityFollowsItsDistanceBands()
    {
        GameObject me = StartL1();
        GameObject spider = Find("Sprider");
        var rig = spider.GetComponent<Rigidbody2D>();
        // Both bodies are kinematic, so physics does not move them and only the placed distance
        // counts.
        me.GetComponent<Rigidbody2D>().isKinematic = rig.isKinematic = true;
        me.transform.position = new Vector3(0, 100, 0);
        // At places the spider dis units below the player at y 100, steps twice so the rule runs,
        // and reads the spider's gravity scale.
        float At(float dis)
        {
            spider.transform.position = new Vector3(0, 100 - dis, 0);
            EngineHost.Step(2);
            return rig.gravityScale;
        }

        // Bands by distance: below 15 gives −100, 15 to 30 inclusive gives −160, and above 30 up
        // to 500 gives −300. At 501 the spider is moved to y 70, which is 30 below the player.
        Assert.Equal(-100, At(14.5f));
        Assert.Equal(-160, At(15));
        Assert.Equal(-160, At(30));
        Assert.Equal(-300, At(30.5f));
        Assert.Equal(-300, At(500));
        At(501);
        Assert.Equal(70, spider.transform.position.y);
    }

    [Fact]
    public void CrashCountdownFillsTheBarThenShakesCameraAndUi()
    {
        StartL1();
        // The UI shake is a disabled TweenPosition to y 10 on an object named shakeUI under UI
        // Root, with UI_CameraShake beside it.
        var ui = Add<TweenPosition>(Find("UI Root"), "shakeUI");
        ui.enabled = false;
        ui.to = new Vector3(0, 10, 0);
        ui.gameObject.AddComponent<UI_CameraShake>();
        EngineHost.StepSeconds(1);
        Sprider.instance.Crash();
        Assert.True(Find("UI Root/Spridericon/SpriderCrash").activeSelf);
        EngineHost.StepSeconds(2.5f);
        // At 2.5 s the bar is about half full, the sound's pitch has risen above 1.5, and the UI
        // has not moved yet.
        Assert.InRange(Sprider.instance.CT.fillAmount, 0.4f, 0.6f);
        Assert.True(Sprider.instance.ASCiCi.pitch > 1.5f);
        Assert.Equal(0, ui.transform.localPosition.y);

        // By 5.1 s the Crash trigger has fired and the camera shake is offset. At 6.2 s the UI
        // tween has reached y 10 and the camera is back at zero.
        EngineHost.StepSeconds(2.6f);
        Assert.Contains("Crash", Find("Sprider/spiderbody").GetComponent<Animator>().triggers);
        Assert.NotEqual(Vector3.zero, Find("MainCamGroup/Cam/CamShake").transform.localPosition);
        EngineHost.StepSeconds(1.1f);
        Assert.Equal(10, ui.transform.localPosition.y);
        Assert.Equal(Vector3.zero, Find("MainCamGroup/Cam/CamShake").transform.localPosition);
    }

    [Fact]
    public void StopCrashCancelsTheCountdown()
    {
        StartL1();
        Sprider.instance.Crash();
        EngineHost.StepSeconds(1);
        // Stopping after one second means there is still no Crash trigger six seconds later, the
        // bar is empty and the pitch is back at 1.
        Sprider.instance.StopCrash();
        EngineHost.StepSeconds(6);
        Assert.Empty(Find("Sprider/spiderbody").GetComponent<Animator>().triggers);
        Assert.Equal(0, Sprider.instance.CT.fillAmount);
        Assert.Equal(1, Sprider.instance.ASCiCi.pitch);
    }

    [Fact]
    public void HitPushesTheSpiderUntilTheForceDecays()
    {
        StartL1();
        Sprider.instance.HitSprider(-400);
        Assert.Contains("Hit", Find("Sprider/spiderbody/Spider/headAnm").GetComponent<Animator>().triggers);
        // Five frames in, the push of −400 has weakened but is not gone (between −399 and −51);
        // half a second later it is 0.
        EngineHost.Step(5);
        Assert.InRange(Sprider.instance.upforce, -399, -51);
        EngineHost.StepSeconds(0.5f);
        Assert.Equal(0, Sprider.instance.upforce);
    }

    [Fact]
    public void DifficultyRampsAfterTheBreakOutUpToItsCaps()
    {
        Application.LoadLevel("L1");
        Add<SetSDifficult>().MaxSpeed = 40;
        EngineHost.StepSeconds(2);
        GameCenter gc = GameCenter.instance;
        // Before the break-out press, the spider's minimum gravity is still 100.
        Assert.Equal(100, gc.spriderMinG);

        Input.SetMouseButton(true);
        // With the mouse held, OnPress on StartPauseColl starts the run. Five seconds later the
        // player's gravity is −MaxSpeed and the spider values read 40, 100 and 240.
        Find("StartPauseColl").SendMessage("OnPress", true);
        EngineHost.StepSeconds(5);
        Assert.Equal(-40, Find("Me").GetComponent<Me>().gravity);
        Assert.Equal(40, gc.spriderMinG);
        Assert.Equal(100, gc.spriderMaxG);
        Assert.Equal(240, gc.spriderFG);
    }
}
