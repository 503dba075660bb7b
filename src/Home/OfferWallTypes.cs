/// <summary>
/// How the offer wall lays out its games.
/// </summary>
public enum Orientation { Horizontal, Vertical }

/// <summary>
/// The states of a mission's button; a mission's command names one of them.
/// </summary>
public enum ButtonState { Install, Go, Check, Claim, Done }
