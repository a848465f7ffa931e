/// <summary>
/// The round being played; GRABvsEVADE is the evade round, where the user steers the dodging hero.
/// </summary>
public enum GameType { ARCADE, GRAB, ARCADE_PRACTICE, GRAB_PRACTICE, GRABvsEVADE }
