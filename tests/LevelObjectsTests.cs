/*
 * Drives in-level gameplay components through the engine host, one fact per behaviour. Each fact
 * builds the objects it needs or loads a scene, moves time forward with EngineHost.Step or
 * StepSeconds, and feeds in simulated input or Unity messages sent by name. It then asserts on
 * object counts, positions, audio, animation or time-scale state. Count is the one shared local
 * helper: it finds spawned objects by the "(Clone)" suffix that instantiation adds to their names.
 */
using System;
using System.IO;
using System.Linq;
using LU2;
using UnityEngine;
using Xunit;

public class LevelObjectsTests : GameTest
{
    /// <summary>
    /// Counts every live GameObject whose name matches exactly, so "rock" and "rock(Clone)" are
    /// counted separately; clones are told apart from their template only by that suffix.
    /// </summary>
    static int Count(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == name);
    }

    [Fact]
    public void RockfallFollowsTheCameraClimbWhileThePlayerIsInside()
    {
        GameObject me = StartL1();
        GameObject zone = Find("FallRock");
        // The trigger callbacks are invoked directly by name with the player's collider, so no
        // physics overlap is needed to enter or leave the zone.
        zone.SendMessage("OnTriggerEnter2D", me.GetComponent<Collider2D>());
        Assert.True(zone.GetComponent<AudioSource>().isPlaying);
        EngineHost.StepSeconds(1);
        int rocks = Count("rock(Clone)");
        // After one second of rockfall there must be more than ten rocks; the exact count is saved
        // so the exit check can compare against it.
        Assert.True(rocks > 10);

        zone.SendMessage("OnTriggerExit2D", me.GetComponent<Collider2D>());
        EngineHost.StepSeconds(1);
        // Leaving the zone must stop spawning, so a further second adds no rock and the count
        // stays unchanged.
        Assert.Equal(rocks, Count("rock(Clone)"));
    }

    [Fact]
    public void FireRockBreaksOnTheCharactersHitCount()
    {
        // FireRock reads the character's hit count from the player system, so that instance must
        // exist before the rock's first step.
        PlayerSystem.CreateInstance();
        var rock = Obj("fire", null, typeof(Animation)).AddComponent<FireRock>();
        rock.TouchEff = Obj("spark");
        EngineHost.Step();
        var hit = new Collision2D(new GameObject("me") { tag = "Me" });
        // Six hits are absorbed: each one spawns a spark but the rock survives, and the seventh
        // hit destroys it.
        for (int i = 0; i < 6; i++)
        {
            rock.SendMessage("OnCollisionEnter2D", hit);
        }
        EngineHost.Step();
        Assert.Equal(6, Count("spark(Clone)"));
        Assert.NotNull(Find("fire"));
        rock.SendMessage("OnCollisionEnter2D", hit);
        EngineHost.Step();
        Assert.Null(Find("fire"));
    }

    [Fact]
    public void ExplosionUpliftWearsOffWithDistance()
    {
        // Two bodies at x = 1 and x = 3 receive the same explosion from the origin with radius 4
        // and upward modifier 1; gravity is off so only the explosion shapes the velocity.
        Rigidbody2D[] bodies = new[] { 1f, 3f }.Select(x =>
        {
            var body = Obj("body" + x, null, typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
            body.gravityScale = 0;
            body.transform.position = new Vector3(x, 0, 0);
            body.AddExplosionForce(10, Vector3.zero, 4, 1);
            return body;
        }).ToArray();
        EngineHost.Step();
        // The nearer body must rise faster, and the farther one, still inside the radius, must
        // still get some lift.
        Assert.True(bodies[0].velocity.y > bodies[1].velocity.y);
        Assert.True(bodies[1].velocity.y > 0);
    }

    [Fact]
    public void BackgroundRocksComeAfterFiftyUnitsOfClimb()
    {
        // The level supplies the "Me" object whose height BGObjs watches.
        Application.LoadLevel("L1");
        var bg = Add<BGObjs>();
        bg.fallRock = Obj("bgRock", null, typeof(SpriteRenderer));
        // The large DelatDis keeps the second check at y = 100 from producing another rock, so the
        // count stays at one.
        bg.DelatDis = 1000;
        Transform me = Find("Me").transform;
        // At 49 units the 50-unit threshold is not reached yet, so no background rock appears.
        me.position = new Vector3(0, 49, 0);
        EngineHost.Step(2);
        Assert.Null(Find("bgRock(Clone)"));
        me.position = new Vector3(0, 51, 0);
        EngineHost.Step(2);
        me.position = new Vector3(0, 100, 0);
        EngineHost.Step(2);
        Assert.Equal(1, Count("bgRock(Clone)"));
        // The spawned rock must sit at y = 78 within three decimals and carry a BG_2 component.
        Assert.Equal(78, Find("bgRock(Clone)").transform.position.y, 3);
        Assert.NotNull(Find("bgRock(Clone)").GetComponent<BG_2>());
    }

    [Fact]
    public void BulletFliesUpUntilItHitsABoard()
    {
        var bullet = Obj("bullet", null, typeof(Rigidbody2D)).AddComponent<Bullet>();
        // With gravity off, speed 6 for half a second gives y = 6 × 0.5 = 3, checked to one
        // decimal.
        bullet.GetComponent<Rigidbody2D>().gravityScale = 0;
        bullet.speed = 6;
        bullet.eff = Obj("boom").transform;
        EngineHost.StepSeconds(0.5f);
        Assert.Equal(3, bullet.transform.position.y, 1);
        bullet.SendMessage("OnCollisionEnter2D", new Collision2D(Obj("wall")));
        EngineHost.Step();
        // A plain collider does not stop the bullet; only an object tagged "Broud" destroys it and
        // leaves the "boom" effect behind.
        Assert.NotNull(Find("bullet"));
        bullet.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("board") { tag = "Broud" }));
        EngineHost.Step();
        Assert.Null(Find("bullet"));
        Assert.NotNull(Find("boom(Clone)"));
    }

    [Fact]
    public void EnemiesComeInWavesOfTen()
    {
        // The spawner is configured inside Build so its fields are set before its start logic
        // reads them.
        EngineHost.Build(() =>
        {
            var waves = Add<NewEnemy>();
            waves.enemy = new[] { Obj("bat") };
            waves.startWait = 1;
            waves.spawnWaitMin = waves.spawnWaitMax = 0.1f;
            waves.waveWait = 3;
        });
        // The checkpoints bracket the timing: nothing before the 1 s start wait, ten bats spaced
        // 0.1 s apart by 2.4 s, no new bats during the 3 s wave pause, and a second wave of ten by
        // 6.5 s.
        EngineHost.StepSeconds(0.9f);
        Assert.Equal(0, Count("bat(Clone)"));
        EngineHost.StepSeconds(1.5f);
        Assert.Equal(10, Count("bat(Clone)"));
        EngineHost.StepSeconds(2);
        Assert.Equal(10, Count("bat(Clone)"));
        EngineHost.StepSeconds(2.1f);
        Assert.Equal(20, Count("bat(Clone)"));
    }

    [Fact]
    public void CoinsDropByClimbAndTheMagnetPullsThemIn()
    {
        Application.LoadLevel("L1");
        GameObject me = Find("Me");
        GameObject coin = Obj("coin");
        // The child collider tagged "Enemy" is what the magnet and the player react to; it follows
        // the player through T_FollowMe once attracted.
        Obj("pick", coin, typeof(T_FollowMe), typeof(CircleCollider2D)).tag = "Enemy";
        var drop = Add<FallGold>();
        drop.Gold = coin;
        drop.GoldBall = Obj("ball");
        var magnet = Obj("magnet", me, typeof(CircleCollider2D)).AddComponent<GetGold>();
        EngineHost.Step();
        // Each 11-unit climb of the dropper yields one coin, and integer division i / 6 expects a
        // ball only on the sixth drop (0 for i = 1..5, 1 for i = 6).
        for (int i = 1; i <= 6; i++)
        {
            drop.transform.position += new Vector3(0, 11, 0);
            EngineHost.Step();
            Assert.Equal(i, Count("coin(Clone)"));
            Assert.Equal(i / 6, Count("ball(Clone)"));
        }
        // After the drops the magnet's trigger radius must be 1.5.
        Assert.Equal(1.5f, magnet.GetComponent<CircleCollider2D>().radius);

        GameObject clone = Find("coin(Clone)");
        var pick = clone.transform.Find("pick").GetComponent<Collider2D>();
        // Entering the magnet's trigger starts the pull; two seconds are enough for the coin to
        // reach the player's exact position.
        magnet.SendMessage("OnTriggerEnter2D", pick);
        EngineHost.StepSeconds(2);
        Assert.Equal(me.transform.position, clone.transform.position);
        // The player's own trigger collects the coin: the record counts one gold and one of the
        // six coins is gone.
        me.SendMessage("OnTriggerEnter2D", pick);
        EngineHost.Step();
        Assert.Equal(1, Data_RecordLevel.Instance.curGetGoldNum);
        Assert.Equal(5, Count("coin(Clone)"));
    }

    [Fact]
    public void PickupsSpawnByHeightAboveTheLastOfEachKind()
    {
        // The level record and spawn recorder must exist before any spawner starts, because
        // spawners consult them.
        Data_RecordLevel.CreateInstance();
        ToolSpawnRecorder.CreateInstance();
        EngineHost.Step(2);
        // Heights come in pairs one unit apart so each pair sits on either side of a spawn
        // threshold; expected[i] names the pickup spawned at heights[i], or null for none.
        float[] heights = { 196, 197, 980, 981, 1960, 1961 };
        string[] expected = { null, "Sprit", "Sprit", "My_guarder", "Sprit", "AddBlood" };
        Transform[] spawners = heights.Select(y =>
        {
            GameObject s = Obj("spawner");
            s.transform.position = new Vector3(0, y, 0);
            s.AddComponent<ToolSpawner2>();
            return s.transform;
        }).ToArray();
        EngineHost.Step();
        for (int i = 0; i < heights.Length; i++)
        {
            // Only the first child is checked, with its "(Clone)" suffix stripped so the prefab
            // name can be compared.
            Assert.Equal(expected[i], spawners[i].childCount == 0 ? null : spawners[i].GetChild(0).name.Replace("(Clone)", ""));
        }
    }

    [Fact]
    public void ButterflyFollowsAboveThePlayerAndLeavesPastItsSegment()
    {
        Application.LoadLevel("L1");
        Transform me = Find("Me").transform;
        GameObject segment = Obj("segment", null, typeof(Lu2Prefab), typeof(LU2Frame));
        // The segment's unityLength of 60 is the height past which the butterfly leaves.
        segment.GetComponent<LU2Frame>().unityLength = 60;
        var fly = Add<ButterFlyMove>(segment, "fly");
        fly.distance = 5;
        fly.followSpeed = 100;
        me.position = new Vector3(0, 10, 0);
        EngineHost.Step(2);
        // With distance 5 the butterfly settles at player y 10 + 5 = 15; the high followSpeed
        // makes it arrive within two steps.
        Assert.Equal(15, fly.transform.position.y);
        me.position = Vector3.zero;
        EngineHost.Step(2);
        // Moving the player back down must not pull the butterfly down; it keeps its highest
        // position.
        Assert.Equal(15, fly.transform.position.y);

        me.position = new Vector3(0, 60, 0);
        // Once the player reaches the segment end at 60 the butterfly is still there at 1.8 s and
        // gone by 2.1 s.
        EngineHost.StepSeconds(1.8f);
        Assert.NotNull(Find("segment/fly"));
        EngineHost.StepSeconds(0.3f);
        Assert.Null(Find("segment/fly"));
    }

    [Fact]
    public void HudBarsFollowThePlayerAndTheEnergy()
    {
        GameObject me = StartL1();
        // Kinematic keeps the player from falling, so its position stays fixed for the bar checks.
        me.GetComponent<Rigidbody2D>().isKinematic = true;
        GameObject ui = Find("UI Root");
        var bar = Add<UISprite>(ui, "bugBar");
        bar.gameObject.AddComponent<BugTimeUI>();
        var energy = Add<UIEnegry>(ui);
        energy.sprite_engry = Add<UISprite>(ui);
        energy.ganTanHao = Obj("full", ui);
        GameObject normalOnly = Obj("normalOnly", ui), endlessOnly = Obj("endlessOnly", ui);
        // The panel switcher is built so its arrays are filled before its start runs; in this
        // level normal-mode objects are hidden and endless-mode ones stay shown.
        EngineHost.Build(() =>
        {
            var panels = Add<SetGetGoldChildrenActive>(ui);
            panels.gos_normalLevelClose = new[] { normalOnly };
            panels.gos_clasicClose = new[] { endlessOnly };
        });
        Assert.False(normalOnly.activeSelf);
        Assert.True(endlessOnly.activeSelf);

        GameCenter.instance.nowEnegry = 50;
        EngineHost.StepSeconds(1.2f);
        // Outside bug time the bar is parked at x = 5000; energy 50 gives a fill of 50 / 100 =
        // 0.5, and the full marker stays hidden.
        Assert.Equal(5000, bar.transform.localPosition.x);
        Assert.Equal(0.5f, energy.sprite_engry.fillAmount);
        Assert.False(energy.ganTanHao.activeSelf);

        // With bug time on, the bar moves under the player at y = -1 and shows the bug rate 0.25
        // as its fill; full energy shows the marker.
        me.GetComponent<Me>().isBug = true;
        me.GetComponent<Me>().bugdata.rate = 0.25f;
        GameCenter.instance.nowEnegry = 100;
        EngineHost.Step();
        Assert.Equal(new Vector3(me.transform.position.x, -1, 0), bar.transform.position);
        Assert.Equal(0.25f, bar.fillAmount);
        Assert.True(energy.ganTanHao.activeSelf);
    }

    [Fact]
    public void RootAnimationsAndTheSpritePanelPlay()
    {
        var clips = Obj("clips", null, typeof(Animation)).GetComponent<Animation>();
        var play = Add<UIPlayAnimation>();
        play.target = clips;
        play.clipName = "goldIn";
        Add<RootAnims>().anims.Add(new RootAnimData { animName = "Gold", animComp = play });
        var call = Add<CallRootAnim>();
        call.animName = "Gold";
        // The click looks up the RootAnims entry named "Gold" and plays its UIPlayAnimation clip
        // "goldIn" on the target.
        call.SendMessage("OnClick");
        Assert.Equal("goldIn", clips.lastPlayed);

        var sprit = Obj("sprit", null, typeof(Animation)).AddComponent<ShowSprit>();
        sprit.animname = "show";
        EngineHost.Step();
        AnimationState state = sprit.GetComponent<Animation>()["show"];
        // Each DoIt plays the clip forward; the second call at 2 s keeps it forward at 4.5 s, and
        // it reverses to speed -1 by 5.5 s.
        sprit.DoIt();
        Assert.Equal(1, state.speed);
        EngineHost.StepSeconds(2);
        sprit.DoIt();
        EngineHost.StepSeconds(2.5f);
        Assert.Equal(1, state.speed);
        EngineHost.StepSeconds(1);
        Assert.Equal(-1, state.speed);
    }

    [Fact]
    public void TutorialHintsShowOneByOneOncePerPoint()
    {
        GameObject me = StartL1();
        var point = Add<LearnPoint>(Obj("learn", null, typeof(AudioSource)), "point1");
        point.nextPoint = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject hint = Obj("hint" + i, Find("UI Root"));
            GameObject anm = Obj("anm", hint, typeof(TweenScale));
            Obj("Ds", Obj("BG", Obj("Arrow", anm)), typeof(TypewriterEffect));
            point.nextPoint[i] = hint.transform;
        }
        // A tap is a release followed by a press across two steps, so each call produces exactly
        // one new press.
        void Tap()
        {
            Input.SetMouseButton(false);
            EngineHost.Step();
            Input.SetMouseButton(true);
            EngineHost.Step();
        }
        EngineHost.Step();
        point.SendMessage("OnTriggerEnter2D", me.GetComponent<Collider2D>());
        Assert.True(GameCenter.instance.isLearn);
        // Entering the point starts the lesson: slow motion at 0.3, the lesson audio, and isLearn
        // set.
        Assert.Equal(0.3f, GameSpeed.otherTimeScale);
        Assert.True(Find("learn").GetComponent<AudioSource>().isPlaying);
        Tap();
        Assert.True(point.nextPoint[0].gameObject.activeSelf);
        // The first tap shows the first hint and slows time further.
        Assert.True(GameSpeed.otherTimeScale < 0.3f);

        EngineHost.StepSeconds(1);
        Tap();
        // After a second, the next tap hides the first hint and starts the second hint's scale
        // tween; the third tap ends the lesson and sets the time scale to 0.4.
        Assert.False(point.nextPoint[0].gameObject.activeSelf);
        Assert.True(point.nextPoint[1].Find("anm").GetComponent<TweenScale>().enabled);
        Tap();
        Assert.False(GameCenter.instance.isLearn);
        Assert.Equal(0.4f, GameSpeed.otherTimeScale);

        point.SendMessage("OnTriggerEnter2D", me.GetComponent<Collider2D>());
        // Re-entering the same point does not start the lesson again.
        Assert.False(GameCenter.instance.isLearn);
    }

    [Fact]
    public void PlayerMoveChangesLanesByKeyAndSwipe()
    {
        var mover = Add<PlayerMove>();
        Input.PressKey("d");
        EngineHost.StepSeconds(1);
        // One "d" press moves one lane, 1.6 units right; a second press leaves x unchanged at 1.6.
        Assert.Equal(1.6f, mover.transform.position.x, 4);
        Input.PressKey("d");
        EngineHost.StepSeconds(1);
        Assert.Equal(1.6f, mover.transform.position.x, 4);

        // A press at x = 600 and release at x = 100 is a leftward swipe, bringing the mover back
        // to 0.
        Input.mousePosition = new Vector3(600, 0, 0);
        Input.SetMouseButton(true);
        EngineHost.Step();
        Input.mousePosition = new Vector3(100, 0, 0);
        Input.SetMouseButton(false);
        EngineHost.StepSeconds(1);
        Assert.Equal(0, mover.transform.position.x, 4);
    }

    [Fact]
    public void SceneryKeepsUpWithThePlayer()
    {
        Application.LoadLevel("L1");
        var jumper = Add<YB2>();
        var uv = Obj("uv", null, typeof(SpriteRenderer)).AddComponent<UVSwap>();
        uv.speed = 0.01f;
        var mirror = Add<MoveByMe>();
        mirror.speed = 0.5f;
        mirror.smooth = 30;
        EngineHost.Step();
        // The player jumps to (2, 100) so every follower has a height and x offset to react to.
        Find("Me").transform.position = new Vector3(2, 100, 0);
        EngineHost.Step(12);
        Assert.Equal(160, jumper.transform.position.y);
        // UV speed 0.01 times the climb of 100 gives a texture offset of 1.
        Assert.Equal(1f, uv.GetComponent<Renderer>().material.mainTextureOffset.y, 4);
        // Speed 0.5 applied to the player's x of 2 gives a mirrored x of -1.
        Assert.Equal(-1f, mirror.transform.position.x, 4);
    }

    [Fact]
    public void MusicFollowsTheLevelAndSoundSwitchPausesSources()
    {
        Application.LoadLevel("L5");
        GameObject music = Obj("music", null, typeof(AudioSource));
        music.AddComponent<SetMusic>().MusicName = new[] { "a", "b", "c", "d", "e" };
        var later = Obj("later", null, typeof(AudioSource)).AddComponent<WaitAndPlaySound>();
        later.waitTime = 1;
        EngineHost.StepSeconds(0.9f);
        var source = music.GetComponent<AudioSource>();
        // In level L5 the music clip comes from the MusicName list under the "Musicok/" path.
        Assert.Equal("Musicok/b", source.clip.name);
        Assert.False(later.GetComponent<AudioSource>().isPlaying);
        music.GetComponent<SetMusic>().Startmusic();
        EngineHost.StepSeconds(0.2f);
        // The delayed source, with its 1 s wait, is silent at 0.9 s and playing by 1.1 s, after
        // Startmusic.
        Assert.True(later.GetComponent<AudioSource>().isPlaying);

        // Turning sound off pauses the music source, and turning it back on resumes it.
        PlayerSystem.SetSound(false);
        Assert.False(source.isPlaying);
        PlayerSystem.SetSound(true);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void LevelJumpsLoadTheirSceneAfterTheWait()
    {
        var jump = Add<WaitAndJumpToScene>();
        jump.waitTime = 1;
        jump.sceneName = "L5";
        EngineHost.StepSeconds(0.9f);
        // No scene is loaded before the 1 s wait ends; after it L5 is loaded and the jumper object
        // survives the load.
        Assert.Equal("", Application.loadedLevelName);
        EngineHost.StepSeconds(0.2f);
        Assert.Equal("L5", Application.loadedLevelName);
        Assert.NotNull(Find("WaitAndJumpToScene"));

        var wait = Add<WaitJumpScene>();
        wait.waitTime = 1;
        wait.sceneName = "L6";
        // WaitJumpScene starts its countdown only when Wajss is called, and then loads L6 one
        // second later.
        wait.Wajss();
        EngineHost.StepSeconds(0.9f);
        Assert.Equal("L5", Application.loadedLevelName);
        EngineHost.StepSeconds(0.2f);
        Assert.Equal("L6", Application.loadedLevelName);
    }

    [Fact]
    public void NothingIsReportedWhileSignedOut()
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Console output is captured to check that no report is printed while signed out; the
        // finally block restores the original writer even if a call throws.
        Console.SetOut(log);
        try
        {
            var menu = Add<MainLevelManager>();
            var score = new MaxScore();
            menu.ReportScore("board", 10);
            menu.ReportProgress("goal", 100);
            score.ReportScore("board", 10);
            score.ReportProgress("goal", 100);
            menu.ShowAchievements();
            score.ShowLeaderboard();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("Reported", log.ToString());
    }

    [Fact]
    public void DebugOverlaysShowTheirValues()
    {
        PlayerSystem.CreateInstance();
        // An x tilt of 0.25 is expected to appear verbatim among the drawn labels.
        Input.acceleration = new Vector3(0.25f, 0, 0);
        Add<SpiderMove>();
        Add<test>();
        var shader = Add<Test1>();
        EngineHost.Step();
        Assert.Contains("0.25", GUILayout.labels);
        // A label ending in a full-width colon followed by 1 and the shader float "Float1" equal
        // to 1 are checked after one step.
        Assert.Contains(GUILayout.labels, l => l.EndsWith("：1"));
        Assert.Equal(1, shader.ma.GetFloat("Float1"));

        var grid = Add<Points>();
        grid.points = Enumerable.Range(0, 4).Select(i => new Point()).ToArray();
        // A 2 × 2 grid with column spacing 1 and row spacing 2 is centred, so point 0 lands at
        // (-1, -2, 0) and point 3 at (0, 0, 0).
        grid.col = grid.row = 2;
        grid.colSpace = 1;
        grid.rowSpace = 2;
        grid.Set();
        Assert.Equal(new Vector3(-1, -2, 0), grid.points[0].pos);
        Assert.Equal(new Vector3(0, 0, 0), grid.points[3].pos);
    }
}
