/// <summary>
/// Which wingman slot a picker fills.
/// </summary>
public enum WingmanPosType { None, Left, Right }
