/// <summary>
/// Item system: no item is kept yet.
/// </summary>
public class ItemSystem : I_System
{
    public void SaveData()
    {
    }

    public void LoadData()
    {
    }
}
