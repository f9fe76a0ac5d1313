/// <summary>
/// State handed between scenes.
/// </summary>
public static class Global
{
    public static string lastBattleLevelName = "";
    public static string loadName = "";
    public static bool needShowLevelModel;
    public static bool needOpenUpgrade;
    public static bool needShowNextLevel;
}
