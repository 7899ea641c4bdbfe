/*
 * A seat's player data: profile, money, round flags and a fixed-size hand of card states.
 */
using UnityEngine;
using System.Collections.Generic;

public class srBadukiPlayerCard
{
	public bool Enable;
	public bool Open;
	public bool Select;
	public bool Hidden;
	public int Index;
}

public class srBadukiPlayer
{
	public bool Enable;
	public string ID;
	public string Nick;
	public long Money;
	public int Grade;
	public int Sex;
	public int Avatar;	
	public bool dieflag;
	public int ChangeCardCount = 0; //카드 체인지 총 횟수
	public bool Changed;
	public bool exit;
	public srBadukiPlayerCard[] Card;
	public string CardGradeString;
	public long CardGrade;
	public long JoinTime;
	public List<int> ChangeHistory;
	
	/// <summary>
	/// Fills Card with MAX_PLAYER_CARD fresh entries and creates an empty ChangeHistory, so both
	/// are non-null right after construction.
	/// </summary>
	public srBadukiPlayer()
	{
		Card = new srBadukiPlayerCard[API.MAX_PLAYER_CARD];
		for(int i = 0; i < API.MAX_PLAYER_CARD; i++)
		{
			Card[i] = new srBadukiPlayerCard();
		}
		ChangeHistory = new List<int>();
	}
}
