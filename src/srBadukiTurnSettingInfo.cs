/*
 * Turn setting entry; BeforeMoney and BaseMoney both start at 1000, other fields at defaults.
 */
using UnityEngine;

public class srBadukiTurnSettingInfo
{
	public bool Enable;
	public int Player;
	public int Type;
	public long BeforeMoney = 1000;
	public long BaseMoney = 1000;
	public long TotalMoney;
	public long CallMoney;
	public string Button;

	public srBadukiTurnSettingInfo(){}
}
