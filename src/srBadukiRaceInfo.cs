/*
 * Race state; AnimationManager treats a Turn below 1 as the initial deal.
 */
using UnityEngine;

public class srBadukiRaceInfo
{
	public int Boss;
	public int Turn;
	public bool ShowTurnImage;
}
