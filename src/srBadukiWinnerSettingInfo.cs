/*
 * Winner setting entry holding an enabled flag, Player, win_num and Money.
 */
using UnityEngine;

public class srBadukiWinnerSettingInfo
{
	public bool Enable;
	public int Player;
	public int win_num;
	public long Money;
}
