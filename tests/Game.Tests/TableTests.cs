/*
 * Drives a seated table through server lines and clicks, then checks what the scene shows and what
 * the client sends back. Each test starts from Table, which seats alice, bob and carol in room 3.
 * Say waits until the client has handled each server line, Do applies one action and runs a frame,
 * and Sent removes the first matching outgoing line. Game reads the live BadukiInfo, so some tests
 * move its turn clock or reset its flags directly to reach a state quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests
{
	/// <summary>At a 300,000 table (room 3) with alice (seat 0), bob (seat 1) and carol (seat 2) seated.</summary>
	static Session Table()
	{
		Session s = Session.InLobby();
		// The client needs these three clicks before it will act on the server's OpenGameroom
		// line, and the test then waits until curScene becomes SCENE_GAMEIN.
		s.Do("click WaitingManager BtnClick_RoomEnter", "click m_EnterRoomInst OnMoney1", "click WaitingManager OnQuickJoin");
		s.Say("OpenGameroom|3|즐거운 게임");
		Assert.True(Engine.RunUntil(() => GameManger.Instance.curScene == CurrentScene.SCENE_GAMEIN));
		Engine.Frame(0.02f);
		// Each seat line gives the seat index, id, nickname and money first, and bob's line is
		// read back below as avatar6 and level4.
		s.Say("BadukiSeatInformation|0|alice|Alice|1500000|1|3|0", "BadukiSeatInformation|1|bob|Bob|800000|1|5|0", "BadukiSeatInformation|2|carol|Carol|150000|1|7|0");
		return s;
	}

	/// <summary>
	/// This is a property rather than a field, so it reads whichever BadukiInfo the manager holds
	/// when it is used.
	/// </summary>
	static BadukiInfo Game => GameManger.Instance.badukiInfo;

	static void Dealt(Session s)
	{
		s.Say("BadukiNewGame|alice|12|25");
		// Settle waits until the deal and every tween have finished, so later steps find the cards
		// in place.
		s.Settle();
	}

	[Fact]
	public void TableShowsTheRoomAndItsSeats()
	{
		using (Session s = Table())
		{
			// No one sits in Seat3, so its nickname label stays empty.
			Assert.Equal("", s.Shown("Seat3.nickName"));
			// The BadukiExit line for carol turns on the exit mark for her seat (Seat2) and leaves
			// bob's seat unmarked.
			s.Say("BadukiRoomNumber|3", "BadukiOtherInfo|3", "BadukiExit|carol|1");
			// The title joins the stake with commas, the room number and the room name that
			// OpenGameroom sent.
			Assert.Equal("[300,000원]경기장 [3번방] 즐거운 게임", s.Shown("m_roomTitle"));
			Assert.Equal("playing_roomoption_222", s.Shown("m_ruleSprite"));
			Assert.Equal(new[] { "Bob", "avatar6", "level4", "800,000원" }, new[] { "Seat1.nickName", "Seat1.avatarSprite", "Seat1.levelSprite", "Seat1.moneyLabel" }.Select(s.Shown));
			Assert.True(s.Active("Seat2.exitSprite"));
			Assert.False(s.Active("Seat1.exitSprite"));
		}
	}

	[Fact]
	public void DealFliesOneCardAtATimeAndShowsTheBacks()
	{
		using (Session s = Table())
		{
			s.Say("BadukiNewGame|alice|12|25");
			Assert.True(Engine.RunUntil(() =>
			{
				// On every frame, at most one card may still be moving on its last TweenPosition,
				// which proves the cards fly in one at a time.
				Assert.True(AnimationManager.Instance.m_Card.Count(c => c.activeInHierarchy && c.GetComponents<TweenPosition>().Last().enabled) <= 1);
				return !Game.IsNowDeal() && AnimationManager.Instance.m_Card.All(c => !c.GetComponents<TweenPosition>().Last().enabled);
			}));
			// Three seats with two cards each light up Card0-1, Card4-5 and Card8-9, so each
			// seat's slots start four apart.
			Assert.Equal(new[] { 0, 1, 4, 5, 8, 9 }, Enumerable.Range(0, 32).Where(k => s.Active("Card" + k)));
			// Every dealt card shows the back sprite, alice's own cards included.
			Assert.All(new[] { "Card0", "Card1", "Card4", "Card9" }, card => Assert.Equal("baduki_card_52", s.Shown(card)));
			// The two numbers in BadukiNewGame are stored in order as alice's received cards.
			Assert.Equal(new[] { 12, 25 }, PlayingManager.Instance.m_receiveCardNum.Take(2));
			// One deal sound plays per card: 3 seats times 2 cards gives 6.
			Assert.Equal(6, s.Logged("[sound] SOUND_DEAL"));
		}
	}

	[Fact]
	public void BettingEnablesTheOButtonsSendsTheChoiceAndMovesChips()
	{
		using (Session s = Table())
		{
			Dealt(s);
			s.Say("BadukiBettingStart|1", "BadukiBetting|alice|OXOOXO|3000|1000|5000|1000");
			// The O/X pattern sets the first six buttons, O enabled and X disabled, and the last
			// two of the eight stay disabled.
			Assert.Equal(new[] { true, false, true, true, false, true, false, false }, PlayingManager.Instance.m_ButtonCtrl.buttonBettings.Select(b => b.enabled));
			Assert.True(s.Active("m_smallTurn1") && s.Active("Seat0.turnSprite"));
			s.Do("type SlideControl 0.5");
			Assert.Equal("3000", s.Shown("Slide_Betmoney"));
			s.Do("click m_ButtonCtrl OnBtnCall");
			// Call sends code 3 with alice's id and the amount shown in the bet box.
			Assert.Equal("Command|2|3|alice|3000||||||", s.Sent("Command"));
			Assert.True(s.Active("m_AnimChip"));
			s.Settle();
			Assert.False(s.Active("m_AnimChip"));
			Assert.Equal(new[] { 10, 2, 0 }, PlayingManager.Instance.m_ChipGroupInst.m_ChipUnitInst.Take(3).Select(u => u.GetChipCount()));

			// Each of these buttons sends its own code with the other fields left empty, and the
			// betting buttons hide after each click.
			foreach ((string button, int code) in new[] { ("OnBtnDie", 5), ("OnBtnBbing", 1), ("OnBtnCheck", 2), ("OnBtnDdadang", 6), ("OnBtnHalf", 4), ("OnBtnQuarter", 7) })
			{
				// A new all-O betting line turns every choice back on before each click.
				s.Say("BadukiBetting|alice|OOOOOO|3000|1000|5000|1000");
				s.Do("click m_ButtonCtrl " + button);
				Assert.Equal($"Command|2|{code}||||||||", s.Sent("Command"));
				Assert.False(s.Active("BettingButtons"), button);
			}

			// The bettor's amount, the pot total and the call amount appear in their labels, and
			// BadukiBoss moves the boss marks to bob.
			s.Say("BadukiBettingInfo|bob|4|7000|2000|1500|500", "BadukiTotalMoney|8000", "BadukiBoss|bob|2000|0|0");
			Assert.Equal(new[] { "2000", "하프 2,000원", "8,000원", "2,000원" }, new[] { "Seat1.bet_money", "Seat1.bettingLabel", "m_lblTotalMoney", "m_lblCallMoney" }.Select(s.Shown));
			Assert.True(s.Active("Seat1.bossImage") && s.Active("Seat1.bankerbox"));
			Assert.False(s.Active("Seat0.bossImage"));
		}
	}

	[Fact]
	public void CardChangeOffersItsButtonsAndSendsTheChoice()
	{
		using (Session s = Table())
		{
			Dealt(s);
			// A change line with 0|0 opens the change box with the first two of its four buttons,
			// and ChangeCard shows alice's first dealt card.
			s.Say("BadukiChangeStart|2", "BadukiChange|alice|0|0");
			Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(0, 4).Select(i => s.Active("buttonChanges" + i)));
			Assert.Equal("baduki_card_12", s.Shown("ChangeCard"));
			Assert.Equal("playing_game_day_center_02", s.Shown("m_largeTurn"));
			s.Do("click Card1 SelectCard");
			Assert.True(Game.PLAYER[0].Card[1].Select);
			s.Do("click m_ButtonCtrl OnBtnChange");
			// The fifth field is the change mode: change sends 1, pass sends 0 and three-card
			// sends 2, as the loop below also checks.
			Assert.Equal("Command|3|0|0|1|0|||||", s.Sent("Command"));
			// After the choice is sent, Card1 shows its dealt value 25.
			Assert.Equal("baduki_card_25", s.Shown("Card1"));

			// BadukiCardChange swaps alice's card 1 for 40, and her change count of 1 goes to her
			// first history label and plays SOUND_1 once.
			s.Say("BadukiChangeInfo|alice|1", "BadukiCardChange|alice|1|40|2");
			s.Settle();
			Assert.Equal("1", s.Shown("Seat0.historyLabel0"));
			Assert.Equal(1, s.Logged("[sound] SOUND_1"));
			Assert.Equal("baduki_card_40", s.Shown("Card1"));
			Assert.Equal("baduki_card_40", s.Shown("ChangeCard"));
			s.Do("click m_ButtonCtrl OnBtnOK");
			Assert.False(s.Active("ChangeButtons"));

			foreach ((string button, string mode) in new[] { ("OnBtnPass", "0"), ("OnBtn3Card", "2") })
			{
				// Changed is cleared by hand so the next change line offers the buttons again.
				Game.PLAYER[0].Changed = false;
				s.Say("BadukiChange|alice|0|0");
				s.Do("click m_ButtonCtrl " + button);
				Assert.Equal($"Command|3|0|0|{mode}|0|||||", s.Sent("Command"));
			}
			Game.PLAYER[0].Changed = false;
			// With 1 in the first field the third button shows, and OK then sends mode 0.
			s.Say("BadukiChange|alice|1|0");
			Assert.True(s.Active("buttonChanges2"));
			s.Do("click m_ButtonCtrl OnBtnOK");
			Assert.Equal("Command|3|0|0|0|0|||||", s.Sent("Command"));
		}
	}

	[Fact]
	public void ShowdownMarksTheWinnerShowsTheMoneyAndClears()
	{
		using (Session s = Table())
		{
			Dealt(s);
			// SetCard shows bob's card 7 in his first slot, Card4, with his bet of 2500 and the x3
			// mark, and SetCardDie takes carol out of play.
			s.Say("BadukiBettingInfo|bob|4|6000|2000|1500|500", "BadukiSetCard|bob|0|7|0|1|1|2500|3", "BadukiSetCardDie|carol",
			      "BadukiCardGrade|3|골프|5", "BadukiGrade|bob|메이드|9", "BadukiWinner|alice|0|0|1");
			s.Settle();
			Assert.Equal(new[] { "baduki_card_7", "2500", "x3", "메이드", "골프" }, new[] { "Card4", "Seat1.bet_money", "Seat1.fiverSprite", "Seat1.winGradeLabel", "Seat0.cardGardeLabel" }.Select(s.Shown));
			Assert.True(s.Active("Seat1.autoSprite") && s.Active("Card10"));
			Assert.True(s.Active("Seat0.winnerSprite") && s.Active("m_WinMark0"));
			Assert.False(Game.BOARD_INFO.IsPlaying[2]);

			// The plus labels show each player's change from their seated money: bob goes from
			// 800,000 to 806,000, giving +6000 plus his x3, carol goes from 150,000 to 160,000,
			// giving +10000, and alice loses 10,000, which shows as 0.
			s.Say("BadukiMoney|bob|806000|1", "BadukiMoney|carol|160000|1", "BadukiMoney|alice|1490000|1");
			Assert.Equal(new[] { "806,000원", "+6000x3", "160,000원", "+10000", "1,490,000원", "0" },
			             new[] { "Seat1.moneyLabel", "Seat1.moneyLabel_plus", "Seat2.moneyLabel", "Seat2.moneyLabel_plus", "Seat0.moneyLabel", "Seat0.moneyLabel_plus" }.Select(s.Shown));
			Assert.Equal(160000, Game.PLAYER[2].Money);

			// BadukiClear hides every card and the winner mark and resets the pot label.
			s.Say("BadukiClear");
			Assert.All(AnimationManager.Instance.m_Card, card => Assert.False(card.activeInHierarchy));
			Assert.False(s.Active("Seat0.winnerSprite"));
			Assert.Equal("0원", s.Shown("m_lblTotalMoney"));
		}
	}

	[Fact]
	public void ChatKeepsTheNewestLinesAndTakesResultLines()
	{
		using (Session s = Table())
		{
			for (int i = 1; i <= 5; i++) s.Say($"BadukiChat|yellow|line {i}" + (i == 2 ? "|12" : ""));
			s.Say("BadukiResultChat|red|bob wins");
			Assert.Equal("line 2\nline 3\nline 4\nline 5\nbob wins\n", s.Shown("m_lblChatting"));
		}
	}

	[Fact]
	public void EmoticonsAreSentAndShownOnTheSeat()
	{
		using (Session s = Table())
		{
			s.Do("click m_ButtonCtrl OnBtn_Con");
			Assert.True(s.Active("Con2"));
			// Con2 is the third icon, so the name sent is emoticon_3, and the box closes once it
			// is shown on bob's seat.
			s.Do("click m_ButtonCtrl SpriteConClick Con2");
			Assert.Equal("Emoticon|emoticon_3|0|0|0|0|||||", s.Sent("Emoticon"));
			s.Say("BadukiEmoticon|bob|emoticon_3");
			Assert.Equal("emoticon_3", s.Shown("Seat1.emoticonSprite"));
			Assert.True(s.Active("Seat1.emoticonSprite"));
			Assert.False(s.Active("emoticonBox"));
		}
	}

	[Fact]
	public void SoundsPlayAndTheCountLoopsUntilABet()
	{
		using (Session s = Table())
		{
			// The count sound keeps looping three seconds later, and a betting-info line stops it.
			s.Say("BadukiSound|SOUND_WIN", "BadukiSound|SOUND_COUNT");
			Assert.Equal(1, s.Logged("[sound] SOUND_WIN"));
			Engine.Frame(3f);
			Assert.True(AudioManager.Instance.IsCounting());
			s.Say("BadukiBettingInfo|bob|3|4000|1000|1000");
			Assert.False(AudioManager.Instance.IsCounting());
			s.Do("click PlayingManager BtnClick_SoundTest");
			Assert.Equal(1, s.Logged("[sound] SOUND_JACKPOT"));
		}
	}

	[Fact]
	public void JackpotShowsWithCommasAndThePrizeIsStored()
	{
		using (Session s = Table())
		{
			// The jackpot label groups the digits with commas, and the prize line stores the
			// winner's id and amount in INFO_PRIZE.
			s.Say("BadukiJackpot|1234567", "BadukiPrizeJackpot|bob|70000");
			Assert.Equal("1,234,567", s.Shown("m_pJackpotWnd"));
			Assert.Equal(("bob", 70000L), (Game.INFO_PRIZE.ID, Game.INFO_PRIZE.Money));
		}
	}

	[Fact]
	public void ResultsGoToTheHistoryAndMyMoneyIsStored()
	{
		using (Session s = Table())
		{
			// Results of 1 are listed as wins and -1 as losses, while the line with 0 adds nothing
			// to the history.
			s.Say("BadukiResultInfo|1|A-2-3-4|15000", "BadukiResultInfo|0|x|1", "BadukiResultInfo|-1|K-Q|-3000");
			Assert.Equal("승 A-2-3-4 15,000원\n패 K-Q -3,000원\n", s.Shown("m_lblHistory"));
			// Only the line for alice changes the stored safe money; the line for bob is ignored.
			s.Say("SetSaveMoney|alice|9999", "SetSaveMoney|bob|1", "BadukiAnteMoney|500");
			Assert.Equal(9999, GameManger.Instance.globalInfo.APPLICATION_MYINFO_savemoney);
			Assert.Equal(500, GameManger.Instance.globalInfo.APPLICATION_ANTE_MONEY);
		}
	}

	[Fact]
	public void LeavingSendsRoomExitAndQuitsWhenTheSendFails()
	{
		using (Session s = Table())
		{
			s.Do("click PlayingManager OnQuit");
			// While the socket is open, quitting sends RoomExit and the program keeps running.
			Assert.Equal("RoomExit||||||||||", s.Sent("RoomExit"));
			Assert.False(Engine.QuitRequested);
			// With the raw socket closed the send fails, and the same click then asks the engine
			// to quit.
			GameManger.Instance.socket.mSocket.Close();
			s.Do("click PlayingManager OnQuit");
			Assert.True(Engine.QuitRequested);
		}
		using (Session s = Table())
		{
			s.Do("click PlayingManager BtnClick_GameExit");
			Assert.True(Engine.QuitRequested);
		}
	}

	[Fact]
	public void ShowButtonEnablesOnlyTheFirstSixOPositions()
	{
		using (Session s = Table())
		{
			UIButton[] buttons = PlayingManager.Instance.m_ButtonCtrl.buttonBettings;
			// Only the first six characters count: positions 6 and 7 stay disabled although they
			// are O, and a lowercase x disables a button just as X does.
			PlayingManager.Instance.ShowButton("XOxOOOOO");
			Assert.Equal(new[] { false, true, false, true, true, true, false, false }, buttons.Select(b => b.enabled));
			Assert.Equal(UIButtonColor.State.Disabled, buttons[6].state);
			Assert.True(s.Active("SlideControl"));
			PlayingManager.Instance.m_ButtonCtrl.SlideControl_ON(0);
			// A null pattern disables every button and hides the slider, even right after the
			// slider was switched on.
			PlayingManager.Instance.ShowButton(null);
			Assert.False(buttons.Any(b => b.enabled) || s.Active("SlideControl"));
		}
	}

	[Fact]
	public void TurnTimerPlaysCallOrPassWhenTheTimeIsUp()
	{
		using (Session s = Table())
		{
			Dealt(s);
			s.Say("BadukiBetting|alice|OOOOOO|3000|1000|5000|1000");
			// Nothing is sent while turn time remains, and the seat timer starts at batting_07.
			Assert.True(s.NothingSent("Command"));
			Assert.Equal("batting_07", s.Shown("Seat0.timeCntSprite"));
			// Moving the start back by the full turn time makes the next frames see the time as
			// run out: in betting the client calls for alice and sets the turn player to -1, and
			// in a card change it sends a pass.
			Game.INFO_TURN.TurnStartTime -= API.BADUKI_TURN_OVER_TIME;
			Assert.StartsWith("Command|2|3|alice|", s.Sent("Command"));
			Assert.Equal(-1, Game.INFO_TURN.Player);

			s.Say("BadukiChangeStart|2", "BadukiChange|alice|0|0");
			Game.INFO_TURN.TurnStartTime -= API.BADUKI_TURN_OVER_TIME;
			Assert.Equal("Command|3|0|0|0|0|||||", s.Sent("Command"));
		}
	}

	[Fact]
	public void ChipsSplitAnAmountIntoStacks()
	{
		using (Session s = Table())
		{
			ChipGroupController pot = PlayingManager.Instance.m_ChipGroupInst;
			// The amounts split as 12345 into 3,2,1,0, 10000 into 10,9,0,0 and 1,000,000 into
			// 10,9,9,9, while 50 yields no chips; stacks after the fourth stay empty in every
			// case.
			foreach ((long money, int[] stacks) in new[] { (12345L, new[] { 3, 2, 1, 0 }), (10000L, new[] { 10, 9, 0, 0 }), (1000000L, new[] { 10, 9, 9, 9 }), (50L, new[] { 0, 0, 0, 0 }) })
			{
				pot.EstimateChips(money);
				Assert.Equal(stacks, pot.m_ChipUnitInst.Take(4).Select(u => u.GetChipCount()));
				Assert.All(pot.m_ChipUnitInst.Skip(4), u => Assert.Equal(0, u.GetChipCount()));
			}
			pot.EstimateChips(12345);
			Transform stack = pot.m_ChipUnitInst[0].transform;
			// The first stack for 12345 has three active chip objects, which matches its count of
			// 3.
			Assert.Equal(3, Enumerable.Range(0, stack.childCount).Count(i => stack.GetChild(i).gameObject.activeInHierarchy));
		}
	}

	[Fact]
	public void EmptyingASeatClearsItAndUnknownPlayersOrUndealtCardsAreIgnored()
	{
		using (Session s = Table())
		{
			Dealt(s);
			// Lines naming someone who is not seated change nothing, so no turn is enabled and no
			// buttons show.
			s.Say("BadukiBetting|nobody|OOOOOO|3000|1000|5000|1000", "BadukiMoney|nobody|1|1");
			Assert.False(Game.INFO_TURN_SETTING.Enable);
			Assert.False(s.Active("BettingButtons"));
			// Alice was dealt two cards, so clicking her fourth slot selects nothing.
			PlayingManager.Instance.m_ButtonCtrl.CardClick(3);
			Assert.False(Game.PLAYER[0].Card[3].Select);

			// A seat line with an empty id and zero fields empties seat 1, hides bob's cards and
			// clears his labels.
			s.Say("BadukiSeatInformation|1|||0|0|0|0");
			Assert.False(Game.PLAYER[1].Enable);
			Assert.Equal(new[] { "", "" }, new[] { "Seat1.nickName", "Seat1.moneyLabel" }.Select(s.Shown));
			Assert.False(s.Active("Card4") || s.Active("Card5") || s.Active("Seat1.avatarSprite") || s.Active("Seat1.moneyBox"));
		}
	}
}
