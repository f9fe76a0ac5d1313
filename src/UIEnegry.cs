/*
 * Draws the energy bar from GameCenter.instance.nowEnegry and shows a warning marker when the bar
 * is full; it updates only when Refresh is called.
 */
using UnityEngine;
public class UIEnegry : MonoBehaviour {

    public static UIEnegry Instance { get; private set; }
    public UISprite sprite_engry;
    public GameObject ganTanHao;

    GameObject numGO;

    public void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    public void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    void Start () {
        gameObject.AddComponent<EnergyUIShow>();
    }

    public void Refresh()
    {
        float max = 100;
        // Energy is read on a 0 to 100 scale: 45 fills 0.45 of the sprite, and any value above 99
        // turns ganTanHao on.
        float per = GameCenter.instance.nowEnegry / max;
        sprite_engry.fillAmount = per;

        if (numGO)
        {
            if (numGO.activeSelf != GameCenter.instance.canChongpo)
                numGO.SetActive(GameCenter.instance.canChongpo);
        }

        bool needOut = per > 0.99f;
        GameUlti.TrySetActive(ganTanHao, needOut);
    }
}
