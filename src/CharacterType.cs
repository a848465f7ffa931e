/// <summary>
/// The grabbing champion, numbered as PlayerData.SelectedCharacter (0, 1, 2).
/// </summary>
public enum CharacterType { Blitz, Thresh, Nautilus }
