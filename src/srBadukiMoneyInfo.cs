/*
 * Groups four long money amounts: total, call, before and base.
 */
using UnityEngine;

public class srBadukiMoneyInfo
{
	public long TotalMoney;
	public long CallMoney;
	public long BeforeMoney;
	public long BaseMoney;
}
