/// <summary>
/// Pauses the battle.
/// </summary>
public class pauseGameMgr
{
    public static bool isPause = false;

    public static void pauseGame(bool pause)
    {
        isPause = pause;
    }
}
