/// <summary>
/// State of the level. The older ship scripts name the running state Playing, the newer ones
/// Play: both are the same state. Win: the last wave is cleared.
/// </summary>
public enum GameStateType { Play, Pause, Lose, Win, Playing = Play }
