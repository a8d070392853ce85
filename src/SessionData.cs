/// <summary>
/// What the game keeps for the whole session: the game settings (coins, ads removed), loaded once
/// from their slot, or new ones when none are saved.
/// </summary>
public class SessionData
{
    static SessionData gameSession;

    public GameSettings Settings;

    public static SessionData GameSession
    {
        get
        {
            if (gameSession == null)
            {
                DataCentre PD = new DataCentre();
                gameSession = new SessionData();
                gameSession.Settings = PD.LoadGameSetting(20) ?? new GameSettings();
            }
            return gameSession;
        }
    }
}
