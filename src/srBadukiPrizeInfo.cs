/*
 * Prize record holding an ID, a start time and a Money amount.
 */
using UnityEngine;

public class srBadukiPrizeInfo
{
	public string ID;
	public long PrizeStartTime;
	public long Money;
}
