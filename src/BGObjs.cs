/*
 * Spawns background rocks as a marker under the camera climbs. Each time the marker rises more
 * than a random gap above the last spawn height, the rock prefab, if set, is cloned near it with a
 * random sideways and depth offset. The clone gets BG_2, which tints its sprite every frame with
 * the shared BGColorChange.nowColor.
 */
using UnityEngine;
using System;

public class BGObjs : MonoBehaviour
{
    public float DelatDis;
    private float DDis;
    public float thisZ;

    public float thisX;
    public GameObject fallRock;
    public bool setColor;
    Transform fallRockPos;
    private float lastY;
    void Awake()
    {
        fallRockPos = transform.Find("/MainCamGroup/Cam/rockPos");
        DDis = 50f;
        lastY = fallRockPos.transform.position.y;
    }

    void Update()
    {
        if (fallRockPos.transform.position.y > lastY + DDis)
        {
            BornRock();
        }
    }
    void BornRock()
    {
        lastY = fallRockPos.transform.position.y;
        // The next gap lies between DelatDis and 5×DelatDis. For example, a DelatDis of 10 gives a
        // gap of 10 to 50 units, while the very first gap is fixed at 50.
        DDis = UnityEngine.Random.Range(DelatDis, DelatDis * 5);
        Vector3 offset = new Vector3(UnityEngine.Random.Range(-thisX, thisX) + transform.position.x, 15f, UnityEngine.Random.Range(thisZ, thisZ * 2));
        if (fallRock != null)
        {
            GameObject _rock = Instantiate(fallRock, fallRockPos.position + offset, Quaternion.identity);
            _rock.AddComponent<BG_2>();
        }
    }


}

public class BG_2 : MonoBehaviour
{
    SpriteRenderer sr_;
    void Update()
    {
        if (sr_ == null)
            sr_ = GetComponent<SpriteRenderer>();
        if (sr_ != null)
            sr_.color = BGColorChange.nowColor;
    }
}
