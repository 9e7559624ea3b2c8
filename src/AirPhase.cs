/// <summary>
/// Is less a phase and more a representation of how far the vehicle has gone in the air
/// </summary>
public enum AirPhase { Idle, FadeIn, AirTime, Landed, FadeOut }
