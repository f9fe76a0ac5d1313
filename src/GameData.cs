/// <summary>
/// Values worked out from the level table.
/// </summary>
public class GameData
{
    static GameData instance_;
    public static GameData GetInstance()
    {
        if (instance_ == null)
        {
            instance_ = new GameData();
        }
        return instance_;
    }

    /// <summary>
    /// Index from 0 of the first level not yet finished, or of the last level when all are.
    /// </summary>
    public int maxLevelIndex
    {
        get
        {
            int index = 0;
            while (true)
            {
                Data_LevelData level = Data_Util.GetLevelData("L" + (index + 1));
                if (level == null)
                {
                    return index > 0 ? index - 1 : 0;
                }
                if (level.FinishCount == 0)
                {
                    return index;
                }
                index++;
            }
        }
    }
}
