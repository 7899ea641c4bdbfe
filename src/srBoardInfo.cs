/*
 * Board state: IsPlaying holds MAX_ROOM_PLAYER seat flags, plus a race count.
 */
using UnityEngine;

public class srBoardInfo
{
	public bool[] IsPlaying;
	public int nTotalRace;
	
	public srBoardInfo()
	{
		IsPlaying = new bool[API.MAX_ROOM_PLAYER];
	}
}
