using UnityEngine;
using LitJson;

/// <summary>
/// UI的Up call check的基类, 用来统一对UI刷新
/// </summary>
public abstract class UpcheckBase_rider : MonoBehaviour
{
    // 刷新UI用的
    public abstract void Refresh(UIupgrade_rider p);
}
