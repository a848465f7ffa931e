/// <summary>
/// The dodging heroes, numbered as PlayerData.bSelectedDodgeHero.
/// </summary>
public enum Dodge_Hero { Vayne, Lucian, Ezreal, Kassadin, Zed, Leblanc }
