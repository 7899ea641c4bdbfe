/*
 * Caption entry holding an enabled flag, Assortment text and Money.
 */
using UnityEngine;

public class srBadukiRaceCaption
{
	public bool Enable;
	public string Assortment;
	public long Money;
}
