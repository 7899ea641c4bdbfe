/*
 * Prize setting entry holding an enabled flag, an ID and Money.
 */
using UnityEngine;

public class srBadukiPrizeSettingInfo
{
	public bool Enable;
	public string ID;
	public long Money;
}
