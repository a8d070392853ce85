/// <summary>
/// Rules of a boss fight in the tap game.
/// </summary>
public class FightManager
{
    /// <summary>
    /// Seconds given to kill the boss before the level is failed.
    /// </summary>
    public int BossTimeKill()
    {
        return 30;
    }
}
