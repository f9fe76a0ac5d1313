using UnityEngine;
using LitJson;

/// <summary>
/// Panel root that gathers every UpcheckBase_rider beneath it, inactive ones included, and loads
/// the ride data for characterid. It then asks each child to refresh itself, passing this object so
/// the child can read rideData.
/// </summary>
public class UIupgrade_rider : MonoBehaviour
{
    [Tooltip("角色id")]
    public string characterid;

    // 要更新表现的basees, 通过Start时去取得
    UpcheckBase_rider[] checkList;

    public Data_Ride rideData { get; private set; }

    void Start()
    {   
        GetUpdateBasees();

        GetCharacterData();

        RefreshUI();
    }

    void OnEnable()
    {        
        // Cancelling first keeps repeated enables from stacking schedules; refreshes run one
        // second after enabling and every two seconds after that.
        CancelInvoke();        
        InvokeRepeating("RefreshUI", 1, 2);
    }

    void GetCharacterData()
    {
        Data_Ride data = Data_Util.GetRide(characterid);
        if (data == null)
        {
            // An unknown id leaves rideData at its previous value, which is null on first load.
            return;
        }

        this.rideData = data;
    }

    [ContextMenu("refresh ui")]
    public void RefreshUI()
    {
        // Skips refreshes that arrive before Start has filled the list.
        if (checkList == null)
        {
            return;
        }

        int length = checkList.Length;
        for (int i = 0; i < length; i++)
        {
            UpcheckBase_rider each = checkList[i];

            if (each != null)
            {
                each.Refresh(this);
            }
        }
    }

    void GetUpdateBasees()
    {
        checkList = gameObject.GetComponentsInChildren<UpcheckBase_rider>(true);
    }
}
