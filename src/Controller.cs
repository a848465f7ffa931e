/// <summary>
/// How the evade round is steered, numbered as PlayerData.DodgeController: joystick or touch.
/// </summary>
public enum Controller { OnPad, OnPress }
