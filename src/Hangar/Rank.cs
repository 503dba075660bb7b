/// <summary>
/// An aircraft's or wingman's rank, from C up to SSS, numbered from 1: the number is how many rank
/// skills are unlocked, and the name is used in sprite names.
/// </summary>
public enum Rank { C = 1, B, A, S, SS, SSS }
