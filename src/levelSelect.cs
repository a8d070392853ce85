/// <summary>
/// One level of the tap game, as the data bank gives it.
/// </summary>
public class levelSelect
{
    public int levelID;
    public int worldBG;
    public int coinsReward;
    public int minionHP;
}
