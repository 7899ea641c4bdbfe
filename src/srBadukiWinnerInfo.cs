/*
 * Winner record holding Player, win_num, a start time and Money.
 */
using UnityEngine;

public class srBadukiWinnerInfo
{
	public int Player;
	public int win_num;
	public long WinnerStartTime;
	public long Money;
}
