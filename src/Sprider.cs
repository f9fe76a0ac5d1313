/*
 * Drives a spider that chases from below by changing its Rigidbody2D gravity scale. Each
 * FixedUpdate while the game runs, SpriderMove picks a target gravity from GameCam.spriderDis and
 * GameCenter thresholds, or moves the spider 30 units under the player when it is too far behind.
 * HitSprider adds an upward force that decays and flashes a red overlay. Crash starts a timer
 * shown on the CT fill bar and raises the ASCiCi pitch, then fires SpriderCrash after crashTime
 * unless StopCrash cancels it.
 */
using UnityEngine;
using Doodle_Jump;

public class Sprider : MonoBehaviour
{

    public static Sprider instance;
    float targetGravity;
    Rigidbody2D Rig;
    float gravity;
    public AudioClip spriderZiziAudio;
    public AudioClip spriderCrashAudio;
    public AudioClip spriderHitAudio;
    AudioSource thisAudioSource;
    public float upforce;
    public Animator SpriderAnm0;
    public Animator SpriderAnm1;
    float nearTime;
    SpriteRenderer hitRed;
    float hitRedAlpha;
    public AudioSource ASCiCi;
    bool crashing;
    public UISprite CT;

    float timeNow;
    float crashTime;
    void Start()
    {
        instance = this;
        ASCiCi = GameObject.Find("UI Root/Spridericon").GetComponent<AudioSource>();
        Rig = GetComponent<Rigidbody2D>();
        thisAudioSource = GetComponent<AudioSource>();
        SpriderAnm0 = transform.Find("spiderbody/Spider/headAnm").GetComponent<Animator>();
        SpriderAnm1 = transform.Find("spiderbody").GetComponent<Animator>();
        Rig.gravityScale = 0f;
        hitRed = transform.Find("/MainCamGroup/Cam/CamShake/MainCamera/Sblood").GetComponent<SpriteRenderer>();
        hitRedAlpha = 0;
        thisAudioSource.PlayOneShot(spriderCrashAudio);
        CT = GameObject.Find("UI Root/Spridericon/SpriderCrash/c2").GetComponent<UISprite>();
        CT.fillAmount = 0;
        targetGravity = 0f;
    }

    public bool isWaitForReorn
    {
        get
        {
            if (GameCenter.instance == null)
            {
                return false;
            }
            return GameCenter.instance.isWaitForReorn;
        }
    }

    void SpriderMove()
    {
        if (GameCenter.instance == null)
        {
            return;
        }
        // The checks run in order. Past spriderFGDis×50 during play, the spider moves to 30 units
        // under the player and keeps its previous gravity. Past spriderFGDis×3 it uses −spriderFG,
        // at or past spriderMaxDis×3 it uses −spriderMaxG, and closer than that it uses
        // −spriderMinG. Negative scales pull it upward.
        if (LevelManager.Instance != null && LevelManager.Instance.gameState == GameConst.GameState.GameRuning && GameCam.spriderDis > GameCenter.instance.spriderFGDis * 50)
        {
            var me = GameUlti.GetMeInLevel();
            transform.position = me.transform.position - new Vector3(0f, 30f, 0);
        }
        else if (GameCam.spriderDis > GameCenter.instance.spriderFGDis * 3)
        {
            targetGravity = -GameCenter.instance.spriderFG;
        }
        else if (GameCam.spriderDis >= GameCenter.instance.spriderMaxDis * 3)
        {
            targetGravity = -GameCenter.instance.spriderMaxG;
            nearTime = 0;
        }
        else if (GameCam.spriderDis < GameCenter.instance.spriderMaxDis * 3)
        {
            targetGravity = -GameCenter.instance.spriderMinG;
        }  
    }

    void FixedUpdate()
    {
        var manager = LevelManager.Instance;
        if (manager == null)
        {
            return;
        }
        if (manager.gameState == GameConst.GameState.GameIndex)
        {
            
        }
        else if (manager.gameState == GameConst.GameState.GameRuning)
        {
            //start运行
            if (!isWaitForReorn && !UIJump.IsCongci)
            {
                SpriderMove();
                instance.SpriderNoAnm();
            }
           
            else
            {
                // While waiting for revival, or while UIJump.IsCongci is set, gravity is zeroed.
                targetGravity = 0;
            }

        }
        else if (manager.gameState == GameConst.GameState.GameOver)
        {
            //死亡
            bool isAlive = GameCenter.instance.nowBlood > 0;
            if (isAlive)
            {
                // After game over with blood left, a large positive scale makes the spider fall
                // away.
                targetGravity = 100;
            }
        }
        else
        {
            Debug.LogError("没有对应逻辑,gamestate:" + manager.gameState);
        }

        if (hitRedAlpha > 0)
        {
            // The overlay fades by 20 per second from 0.5 and snaps to 0 below 0.1, so the flash
            // lasts about 0.02 seconds.
            hitRedAlpha -= Time.deltaTime * 20;
            hitRed.color = new Vector4(hitRed.color.r, hitRed.color.g, hitRed.color.b, hitRedAlpha);
            if (hitRedAlpha < 0.1)
            {
                hitRedAlpha = 0;
            }
        }


        Rig.gravityScale = targetGravity;
        if (Mathf.Abs(upforce) > 0.0001f)
        {
            Rig.AddForce(new Vector2(0, upforce));
        }
        // A negative upforce shrinks by 800 per second and is cleared once it rises above −50. For
        // example, −200 reaches −50 after about 0.19 seconds. Positive values are kept as they
        // are.
        if (upforce < 0)
        {
            upforce += Time.fixedDeltaTime * 800;
            if (upforce > -50f)
            {
                upforce = 0;
            }
        }

        if (crashing)
        {
            // Pitch rises by 0.01 per physics step up to 2.5, and CT fills as timeNow approaches
            // crashTime.
            if (ASCiCi.pitch < 2.5)
            {
                ASCiCi.pitch += 0.01f;
            }
            CT.fillAmount = timeNow / crashTime;
            timeNow += Time.deltaTime;
        }
    }
    public void SpriderNoAnm()
    {
        transform.GetComponent<Animation>().enabled = false;
    }
    void Update()
    {
        // Hides the crash timer bar once the game is over.
        if (CT != null && LevelManager.Instance != null && LevelManager.Instance.gameState == GameConst.GameState.GameOver &&
            CT.transform.parent.gameObject.activeSelf)
        {
            CT.transform.parent.gameObject.SetActive(false);
        }
    }
    public void HitSprider(int upF)
    {
        upforce = upF;
        if (PlayerSystem.PlaySound)
        {
            thisAudioSource.PlayOneShot(spriderHitAudio);
        }
        SpriderAnm0.SetTrigger("Hit");
        hitRedAlpha = 0.5f;
    }

    public void Crash()
    {
        if (LevelManager.Instance != null)
        {
            int levelType = LevelManager.Instance.levelType;
            if (levelType == 0)
            {
                // Level type 0 uses the level data's timeNow as the delay; other types use
                // EndlessLuConfigSet.spideTime. Without a LevelManager, the previous crashTime is
                // reused.
                crashTime = LevelManager.Instance.leveldata.timeNow;
            }
            else
            {
                crashTime = EndlessLuConfigSet.spideTime;
            }
        }
        if (LevelManager.Instance != null && LevelManager.Instance.gameState != GameConst.GameState.GameOver)
        {
            CT.transform.parent.gameObject.SetActive(true);
        }
        timeNow = 0;
        Invoke("SpriderCrash", crashTime);
        crashing = true;
    }

    public void StopCrash()
    {
        // Resets the bar and the pitch so a later Crash starts from a clean state.
        timeNow = crashTime;
        CancelInvoke("SpriderCrash");
        crashing = false;
        CT.fillAmount = 0;
        ASCiCi.pitch = 1;
    }

    public void SpriderCrash()
    {
        GameCam.Instance.camShake(3);
        if (PlayerSystem.PlaySound)
        {
            thisAudioSource.PlayOneShot(spriderCrashAudio);
        }
        SpriderAnm1.SetTrigger("Crash");
    }
}
