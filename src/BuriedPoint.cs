/// <summary>
/// Analytics ids (rows of the t_talkingdata table) for buying and claiming VIP cards.
/// </summary>
public enum BuriedPoint
{
    SevenDay_Pay = 30501,
    FifteenDay_Pay = 30502,
    ThrityDay_Pay = 30503,
    SevenDay_Get = 30511,
    FifteenDay_Get = 30512,
    ThrityDay_Get = 30513,
}
