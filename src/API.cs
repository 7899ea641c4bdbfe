/*
 * Static helpers and fixed limits for the client. It holds game constants, a field splitter for
 * the '|'-separated command strings passed between GameManger and the socket, a level lookup from
 * an amount, and two formatters that turn amounts into grouped text. Both formatters multiply by
 * LEVERAGE first. With LEVERAGE at its initial 1, IntToHanPayStr hands off to IntToPayStr with
 * ','.
 */
using System;

public class API {

	public static int MAX_ROOM_ALL_LIST = 59;
	public static int MAX_ROOM_PLAYER = 8;
	public static int MAX_PLAYER_CARD = 4;
	public static int AVATAR_CNT = 12;
	public static int MAX_LOBBY_PLAYER = 200;

	public static int LEVEL_CNT = 5;

	public static int LEVERAGE = 1;
	public static int NUMBER_OF_CARD = 52;
	public static int NUMBER_FIRST_DEAL_CARD = 2;

	public static int BADUKI_CARD_THROW_TIME_0 = 80;
	public static int BADUKI_CARD_THROW_TIME = 40;

	public static int BADUKI_TURN_OVER_TIME = 7 * 1000;	//milisec

	public static int MAX_RACE_BUTTON = 8;
	public static int MAX_CHIP_CLASS = 13;

	public static int BADUKI_COMMAND_NONE = 0;
	public static int BADUKI_COMMAND_OPENCARD = 1;
	public static int BADUKI_COMMAND_BETTING = 2;
	public static int BADUKI_COMMAND_CHANGE = 3;
	
	public static int RACEBUTTON_BBING = 1;
	public static int RACEBUTTON_CHECK = 2;
	public static int RACEBUTTON_CALL = 3;
	public static int RACEBUTTON_HALF = 4;
	public static int RACEBUTTON_DIE = 5;
	public static int RACEBUTTON_DDADANG = 6;
	public static int RACEBUTTON_QUARTER = 7;
	/// <summary>
	/// Has no initializer, so it holds 0 unless assigned elsewhere.
	/// </summary>
	public static int RACEBUTTON_FULL;

	public static string WON = "원";


	/// <summary>
	/// Environment.TickCount is milliseconds since system start as an int, widened here to long.
	/// </summary>
	public static long SpeedGetTickCount() {
		return Environment.TickCount;
	}

	/// <summary>
	/// Returns the itIndex-th field, counting from 1. Example: ("A|B|C", 2) drops "A|" in the loop,
	/// leaving "B|C", then cuts at the next '|' to give "B". Index 4 runs out of separators and
	/// gives empty, and index 0 or below is empty too.
	/// </summary>
	public static string SplitString(string stFullString, int itIndex, char chUnit = '|') {
		if (itIndex <= 0) {
			return string.Empty;
		}
		
		int itPosNext = 0;
		for (int i=1; i<itIndex; i++) {
			itPosNext = stFullString.IndexOf(chUnit);
			if (itPosNext >= 0) {
				stFullString = stFullString.Substring(itPosNext+1, stFullString.Length-itPosNext-1);
			} else {
				return string.Empty;
			}
		}
		
		itPosNext = stFullString.IndexOf(chUnit);
		if (itPosNext >= 0) {
			stFullString = stFullString.Substring(0, itPosNext);
		}
		return stFullString;	
	}

	public static string IntToStr(long itNumber) {
		return Convert.ToString(itNumber);
	}

	/// <summary>
	/// Scans the thresholds from the top and takes the first one itNumber reaches. Example: 150000
	/// fails 600000 and 200000, meets 100000 at i=1, so it returns level 2. Zero or a negative
	/// amount meets none and returns 0. The results run from 0 to 4, which matches LevelString's
	/// five entries.
	/// </summary>
	public static int GetLevelInt(long itNumber) {

		long[] LevelGab = new long[] {1, 100000, 200000, 600000};
		int level;
		
		level = 0;
		for( int i = LEVEL_CNT - 2; i >= 0; i-- ) {
			if( itNumber >= LevelGab[i] ) {
				level = i + 1;
				break;
			}
		}

		return level;
	}


	public static string GetLevelString(long itNumber) {

		string[] LevelString = new string[] {"평민", "영웅", "지존", "초인", "신"};
		int 	 level;
		
		level = GetLevelInt(itNumber);
		
		return LevelString[level];
	}


	public static string IntToHanPayStr(long itNumber) {
		
		if( LEVERAGE < 1000 ) return IntToPayStr(itNumber, ",");
		
		itNumber *= LEVERAGE;

		bool IsMinus = false;		
		string stText;
		string stReturn = string.Empty;
		int nCount = 0;
		string[] HanString = new string[] {"만", "억", "조", "경"}; 

		if (itNumber < 0) {
			itNumber *= -1;
			IsMinus = true;
		}
		
		stText = IntToStr(itNumber);
		// Peels four digits at a time from the right and puts the next unit word in front of each
		// finished group. Example: 1230000 gives "0000", then the first unit and "123". The
		// Replace chain below then strips that unit's trailing zeros.
		do {
			if (stReturn != string.Empty) {
				stReturn = HanString[nCount] + stReturn;
				nCount++;
			}
			
			if (stText.Length-4 > 0) {
				stReturn = stText.Substring(stText.Length-4, 4) + stReturn;
				stText = stText.Substring(0, stText.Length-4);
			} else {
				stReturn = stText.Substring(0, stText.Length) + stReturn;
				stText = string.Empty;
			}		
			
		} while (stText != string.Empty);
		
		if (IsMinus) {
			stReturn = "-" + stReturn;
		}
		
		//이쁘게
		stReturn = stReturn.Replace("조0000", "조");
		stReturn = stReturn.Replace("조000", "조");
		stReturn = stReturn.Replace("조00", "조");
		stReturn = stReturn.Replace("조0", "조");
		stReturn = stReturn.Replace("억0000", "억");
		stReturn = stReturn.Replace("억000", "억");
		stReturn = stReturn.Replace("억00", "억");
		stReturn = stReturn.Replace("억0", "억");
		stReturn = stReturn.Replace("만0000", "만");
		stReturn = stReturn.Replace("만000", "만");
		stReturn = stReturn.Replace("만00", "만");
		stReturn = stReturn.Replace("만0", "만");
		// A higher unit directly followed by lower units means those groups were all zero, so only
		// the higher unit is kept.
		stReturn = stReturn.Replace("조억만", "조");
		stReturn = stReturn.Replace("억만", "억");
		stReturn = stReturn.Replace("000", "천");
		
		return stReturn;	
	}


	/// <summary>
	/// Groups digits by three from the right with stPeriod between the groups, removing the sign
	/// first and restoring it at the end. Example: -1234567 splits as "567", "234", "1" and gives
	/// "-1,234,567" with ','. An input of 0 gives "0".
	/// </summary>
	public static string IntToPayStr(long itNumber, string stPeriod) {
		
		itNumber *= LEVERAGE;

		bool IsMinus = false;		
		string stText;
		string stReturn = string.Empty;
		
		if (itNumber < 0) {
			itNumber *= -1;
			IsMinus = true;
		}
		
		stText = IntToStr(itNumber);
		do {
			if (stReturn != string.Empty) {
				stReturn = stPeriod + stReturn;
			}
			
			if (stText.Length-3 > 0) {
				stReturn = stText.Substring(stText.Length-3, 3) + stReturn;
				stText = stText.Substring(0, stText.Length-3);
			} else {
				stReturn = stText.Substring(0, stText.Length) + stReturn;
				stText = string.Empty;
			}		
			
		} while (stText != string.Empty);
		
		if (IsMinus) {
			stReturn = "-" + stReturn;
		}
		
		return stReturn;	
	}



}
