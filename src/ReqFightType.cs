/// <summary>
/// Fight request kinds, implicitly numbered from Random at 0 to GuideMap at 10.
/// </summary>
public enum ReqFightType
{
    Random,
    Solo,
    Team,
    ChaosFight,
    SoloRobot,
    TeamRobot,
    ChaosFightRobot,
    KOF,
    Rank,
    Challenge,
    GuideMap
}
