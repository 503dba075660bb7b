/// <summary>
/// State of the level. The older ship scripts name the running state Playing, the newer ones
/// Play: both are the same state.
/// </summary>
public enum GameStateType { Play, Pause, Lose, Playing = Play }
