/*
 * Checks API helper rules and the lobby's money limit by calling them directly, with no session or
 * server. The tests cover field splitting, money strings, level boundaries, line sealing with its
 * damage check, and the stake tiers. Each assertion compares a result with a fixed value, so a
 * changed threshold, separator or format fails here first.
 */
using LSocket;
using Xunit;

// The engine stand-in's state is shared by every test, so none run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
	[Fact]
	public void SplitStringTakesTheNumberedFieldAndIsEmptyPastTheEnd()
	{
		Assert.Equal("LoginID", API.SplitString("LoginID|alice|pw", 1));
		Assert.Equal("alice", API.SplitString("LoginID|alice|pw", 2));
		Assert.Equal("pw", API.SplitString("LoginID|alice|pw", 3));
		// Fields are counted from 1, so index 0 and an index past the last field both give an
		// empty string instead of throwing.
		Assert.Equal(string.Empty, API.SplitString("LoginID|alice|pw", 4));
		Assert.Equal(string.Empty, API.SplitString("LoginID|alice|pw", 0));
		// The optional third argument replaces the '|' separator that the calls above use.
		Assert.Equal("b", API.SplitString("a,b", 2, ','));
	}

	[Fact]
	public void PayStringsGroupDigitsAndKeepTheSign()
	{
		Assert.Equal("1,500,000", API.IntToPayStr(1500000, ","));
		// Grouping works on the digits and the minus sign stays in front, so -12345 becomes
		// -12,345 and 999 gets no separator.
		Assert.Equal("-12,345", API.IntToPayStr(-12345, ","));
		Assert.Equal("999", API.IntToPayStr(999, ","));
		// With LEVERAGE below 1000 the Korean form is the comma form.
		Assert.Equal("1,500,000", API.IntToHanPayStr(1500000));
		Assert.Equal("-1,000", API.IntToHanPayStr(-1000));
	}

	[Fact]
	public void LevelsChangeAtTheirBoundaries()
	{
		Assert.Equal(0, API.GetLevelInt(0));
		// Any money from 1 up to 99,999 is level 1, and each later level starts exactly at its
		// listed amount.
		Assert.Equal(1, API.GetLevelInt(1));
		Assert.Equal(1, API.GetLevelInt(99999));
		Assert.Equal(2, API.GetLevelInt(100000));
		Assert.Equal(3, API.GetLevelInt(200000));
		Assert.Equal(4, API.GetLevelInt(600000));
		Assert.Equal("평민", API.GetLevelString(0));
		Assert.Equal("영웅", API.GetLevelString(1));
		Assert.Equal("신", API.GetLevelString(600000));
	}

	[Fact]
	public void LineEncryptionRoundTripsAndRefusesDamagedLines()
	{
		var socket = new UnitySocket();
		string line = "BadukiChat|red|안녕하세요 바둑이|12";
		// The same key must be used to seal and to open a line.
		string sealedLine = socket.CAPI_EncryptString(line, "144");
		Assert.StartsWith("#", sealedLine);
		Assert.Equal(line, socket.CAPI_DecryptString(sealedLine, "144"));

		// Changing the character after '#' makes the line fail to open, so that character works as
		// a check on the rest.
		char wrongCheck = sealedLine[1] == 'A' ? 'B' : 'A';
		Assert.Equal(string.Empty, socket.CAPI_DecryptString("#" + wrongCheck + sealedLine.Substring(2), "144"));
		// A line that has lost its leading '#' is refused as well.
		Assert.Equal(string.Empty, socket.CAPI_DecryptString(sealedLine.Substring(1), "144"));
	}

	[Fact]
	public void MoneyLimitNeedsTheTierOfTheStake()
	{
		var lobby = new LobbyInfo();
		// The result is 0 when the money covers the stake's tier and -1 when it does not: stake
		// 200 needs 20,000, 1000 needs more than 80,000, 2999 is covered by 100,000, 100000 needs
		// 500,000 and 100 also needs 20,000.
		Assert.Equal(0, lobby.CheckMoneyLimit(200, 20000));
		Assert.Equal(-1, lobby.CheckMoneyLimit(200, 19999));
		Assert.Equal(-1, lobby.CheckMoneyLimit(1000, 80000));
		Assert.Equal(0, lobby.CheckMoneyLimit(2999, 100000));
		Assert.Equal(-1, lobby.CheckMoneyLimit(100000, 499999));
		Assert.Equal(0, lobby.CheckMoneyLimit(100000, 500000));
		Assert.Equal(-1, lobby.CheckMoneyLimit(100, 19999));
		Assert.Equal(0, lobby.CheckMoneyLimit(100, 20000));
	}
}
