/// <summary>
/// The one-superhero store product that UnityIAP holds (IAP_BUY_1_SH); nothing calls it yet.
/// </summary>
public class Plus1SH
{
}
