/// <summary>
/// One row of csvdata/niudan: id,pinzhi,gaoji.
/// </summary>
public class Data_niudan
{
    public string id;
    public int pinzhi;
    public bool gaoji;

    public Data_niudan(string[] p)
    {
        int num = 0;
        id = p[num++].Trim();
        pinzhi = int.Parse(p[num++]);
        gaoji = p[num++].Trim() == "1";
    }
}
