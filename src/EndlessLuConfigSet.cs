/// <summary>
/// The endless level's settings.
/// </summary>
public static class EndlessLuConfigSet
{
    /// <summary>
    /// Camera climb between little rocks.
    /// </summary>
    public static float stoneDens = 0.3f;
    /// <summary>
    /// The spider's crash countdown, seconds.
    /// </summary>
    public static float spideTime = 4;
}
