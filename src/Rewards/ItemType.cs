/// <summary>The item an event shop offer sells.</summary>
public enum ItemType { Candy }

/// <summary>What an offer is paid with.</summary>
public enum BuyType { None, Gold, Gem }
