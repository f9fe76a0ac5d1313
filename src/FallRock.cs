/*
 * Starts a rock shower when the player enters this trigger: it plays its sound if sound is on and
 * shakes the camera. From then on, Update spawns fallRock[0] at the camera's rockPos marker, with
 * a random offset of up to 6 units sideways, each time the camera climbs past the last spawn
 * height plus a random gap. Leaving the trigger stops the shower unless littleRock is set.
 */
using UnityEngine;
using Doodle_Jump;
using LU2;

public class FallRock : MonoBehaviour
{
    public bool littleRock;
    public float fallDetal = 0.3f;
    public GameObject[] fallRock;

    private float fallDetDis;
    private float lastPos;
    private Transform cam;
    Transform fallRockPos;
    bool isFalling;
    float curTime;

    void Awake()
    {

        fallRockPos = transform.Find("/MainCamGroup/Cam/rockPos");
        cam = GameUlti.GetGameCam().transform;
        fallDetDis = 0;
    }

    void Update()
    {
        if (isFalling)
        {
            // fallDetDis starts at zero, so the first rock falls as soon as the camera is above
            // lastPos.
            if (cam.position.y > lastPos + fallDetDis)
            {
                BornRock();
                lastPos = cam.transform.position.y;//刷第几个石头
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Me")
        {
            isFalling = true;
			if (PlayerSystem.PlaySound)
            gameObject.GetComponent<AudioSource>().Play();
            GameCam.Instance.camShake(4);
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (!littleRock)
            isFalling = false;
    }
    void BornRock()
    {
        Vector3 offset = new Vector3(UnityEngine.Random.Range(-6f, 6f), 0, -1.6f);
        if (LevelManager.Instance != null && LevelManager.Instance.levelType == 1 && littleRock)
        {
            fallDetal = EndlessLuConfigSet.stoneDens;
        }
        if (!littleRock)
        {
            // Large rocks wait between fallDetal and 3×fallDetal units, for example 0.3 to 0.9
            // with the default. Little rocks wait between 0 and fallDetal, so they fall more
            // densely.
            fallDetDis = UnityEngine.Random.Range(fallDetal, fallDetal * 3);
            Instantiate(fallRock[0], fallRockPos.position + offset, Quaternion.identity);
        }
        else
        {

            fallDetDis = UnityEngine.Random.Range(0, fallDetal);
            Instantiate(fallRock[0], fallRockPos.position + offset, Quaternion.identity);
        }
    }
}
