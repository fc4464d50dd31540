/// <summary>
/// Professions numbered in steps of 100, from PunkBoy at 100 to Assassin at 800.
/// </summary>
public enum Profession
{
    PunkBoy = 100,
    Soldier = 200,
    Cat = 300,
    ChowChow = 400,
    Wrestler = 500,
    Rabbit = 600,
    Clutgirl = 700,
    Assassin = 800
}
