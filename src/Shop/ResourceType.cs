/// <summary>
/// What the player pays with or lacks.
/// </summary>
public enum ResourceType { None, Gold, Gem, Card }
