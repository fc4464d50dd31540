/// <summary>
/// Display choices for a hero, from Def at 0 to Decorate at 4.
/// </summary>
public enum HeroSkinShow
{
    Def,
    Hero,
    Skin,
    Wing,
    Decorate
}
