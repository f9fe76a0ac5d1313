using UnityEngine;

/// <summary>
/// Shows the screen's rider name in the UILabel beside it.
/// </summary>
public class UpcheckName_rider : UpcheckBase_rider
{
    public override void Refresh(UIupgrade_rider p)
    {
        if (p.rideData != null)
        {
            GetComponent<UILabel>().text = p.rideData.name;
        }
    }
}
