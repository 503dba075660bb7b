/// <summary>
/// The aircraft of the game, numbered from 1 as their cards are (Aircraft1Card is BataFD's).
/// </summary>
public enum AircraftTypeEnum { BataFD = 1, SkyWraith, FuryOfAres, CandyPine, RadiantStar, MacBird, TwilightX }
