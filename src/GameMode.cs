/// <summary>
/// Values of MainGame.GameMode.
/// </summary>
public static class GameMode
{
    public const int Fuscannon = 0;
    public const int DuckLeague = 1;
}
