/// <summary>
/// The run's states, read from LevelManager.gameState.
/// </summary>
public class GameConst
{
    public static class GameState
    {
        public const int GameIndex = 0;
        public const int GameRuning = 1;
        public const int GameOver = 2;
    }
}
