/// <summary>
/// The wingmen (drones) of the game, numbered from 1 as their cards are (Wingman1Card is GatlingGun's).
/// </summary>
public enum WingmanTypeEnum { GatlingGun = 1, AutoGatlingGun, Lazer, DoubleGalting, HomingMissile }
