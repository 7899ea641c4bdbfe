/*
 * Holds whether a bet is enabled, its BettingMoney and BettingAssortment.
 */
using UnityEngine;

public class srBadukiBettingInfo
{
	public bool Enable;
	public long BettingMoney;
	public int BettingAssortment;
}
