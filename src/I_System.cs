/// <summary>
/// A player system that keeps its data in PlayerPrefs.
/// </summary>
public interface I_System
{
    void SaveData();
    void LoadData();
}
