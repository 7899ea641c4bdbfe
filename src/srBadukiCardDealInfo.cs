/*
 * One queued deal or throw; AnimationManager reads Player, CardSeat, Card and Throw.
 */
using UnityEngine;

public class srBadukiCardDealInfo
{
	public bool Dealing;
	public bool Throw;
	public int DealTime;
	public long DealStartTime;
	public int Player;
	public int Card;
	public int CardSeat;
	public int CardSmallSeat;
}
