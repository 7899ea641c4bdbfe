/*
 * Turn record holding Player, Type and the turn's start time.
 */
using UnityEngine;

public class srBadukiTurnInfo
{
	public int Player;
	public int Type;
	public long TurnStartTime;
}
