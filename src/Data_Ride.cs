/// <summary>
/// One row of csvdata/ride: id,name.
/// </summary>
public class Data_Ride
{
    public string id;
    public string name;

    public Data_Ride(string[] p)
    {
        int num = 0;
        id = p[num++].Trim();
        name = p[num++].Trim();
    }
}
