/// <summary>
/// The shop's tabs.
/// </summary>
public enum TypePanelShowInShop { Upgrade, IapGold, IapGem }
