/*
 * Holds the PlayerInit used for campaign play and the one used online.
 */
using SkyGameKit;
using UnityEngine;

public class PlayerManager : Singleton<PlayerManager>
{
	public PlayerInit playerCampaign;

	public PlayerInit playerOnline;
}
