/*
 * Drives the lobby screen through a Session that starts already in the lobby, feeding server lines
 * with Say and user actions with Do ("click object method [argument]" or "type field text"), then
 * reading back label text, active flags and the lines sent to the server. Each expected request
 * line carries eleven pipe-separated fields, the unused ones left empty. Engine.Frame, RunUntil
 * and Settle let game time pass so timers, scene loads and closing popups take effect before an
 * assertion. In names such as m_RoomTitle#2, the #n part picks the row for slot n, as the tests
 * use it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	[Fact]
	public void HeartbeatPingsAndOnTheLobbyAsksForTheUsers()
	{
		using (Session s = Session.InLobby())
		{
			// Five seconds of game time is enough for both the heartbeat Ping and the lobby's
			// user-list request to go out.
			Engine.Frame(5f);
			Assert.Equal("Ping||||||||||", s.Sent("Ping"));
			Assert.Equal("GetLobbyUser|1|200||||||||", s.Sent("GetLobbyUser"));
		}
	}

	[Fact]
	public void NoticeAndAdminBankShowOnTheLobby()
	{
		using (Session s = Session.InLobby())
		{
			s.Say("GongJiMessage|점검 안내", "AdminBank|국민은행|운영자|111-222|010-0000");
			Assert.Equal("점검 안내", s.Shown("m_lblGongJi"));
			// The AdminBank fields are bank, holder, account and a phone number; the label puts
			// the account first and the bank with the holder on the next line, and the phone
			// number is not shown.
			Assert.Equal("입금계좌:111-222\n국민은행 예금주:운영자", s.Shown("m_lblChargeBank"));
		}
	}

	[Fact]
	public void QuestionListRowsAreReplacedWhenTheListGrows()
	{
		using (Session s = Session.InLobby())
		{
			// Each question takes seven fields; the first entry has its reply part (답변 with a date
			// and time), while the others leave those last three fields empty.
			s.Say("LobbyQnaList|2|충전|본문|12-01|10:00|답변|12-01|11:00|환전|본문|12-02|09:30|||");
			s.Say("LobbyQnaList|3|충전|본문|12-01|10:00|답변|12-01|11:00|환전|본문|12-02|09:30||||세번째|본문|12-03|08:00|||");
			// Exactly three rows after the second list means the two rows from the first list were
			// replaced, not kept beside the new ones.
			Assert.Equal(3, Engine.SceneObjects.Count(go => go.name.StartsWith("Qna_Info")));
			Assert.Equal(new[] { "충전", "환전", "세번째" }, Enumerable.Range(0, 3).Select(i => s.Shown("m_QnaSubject#" + i)));
			// 12-03 is the date field of the third entry.
			Assert.Equal("12-03", s.Shown("m_QnaDate#2"));
		}
	}

	[Fact]
	public void CloseGameroomLeavesTheTableAndQuitsFromTheLobby()
	{
		using (Session s = Session.InLobby())
		{
			s.Say("OpenGameroom|3|즐거운 게임");
			Assert.True(Engine.RunUntil(() => Engine.SceneName == "Scene_Playing"));
			s.Say("CloseGameroom");
			// The first CloseGameroom, received at the table, only returns to the lobby; the same
			// line received in the lobby is what requests a quit.
			Assert.True(Engine.RunUntil(() => GameManger.Instance.curScene == CurrentScene.SCENE_LOBBY));
			s.Sent("GetLobbyRoom");
			Assert.False(Engine.QuitRequested);
			s.Say("CloseGameroom");
			Assert.True(Engine.QuitRequested);
		}
	}

	[Fact]
	public void MyInfoAndWinRateFillTheLabels()
	{
		using (Session s = Session.InLobby())
		{
			Assert.Equal("Alice 님", s.Shown("m_lblMyName"));
			Assert.Equal("Level 1신", s.Shown("m_lblMyLevel"));
			Assert.Equal("1,500,000 원", s.Shown("m_lblMyMoney"));
			Assert.Equal("avatar4", s.Shown("m_sprAvatar"));
			Assert.Equal("500원", s.Shown("m_lblSaveMoney"));
			Assert.Equal(new[] { "KB", "123-45", "Alice Kim" }, new[] { "m_lblBankName", "m_lblBankNo", "m_lblOutputName" }.Select(s.Shown));
			s.Say("SendUserWinRate|alice|7|3");
			Assert.Equal("3승4패", s.Shown("m_lblMyJonJok"));
			Assert.Equal("42.86%", s.Shown("m_lblMyWinRate"));
		}
	}

	[Fact]
	public void RoomRowsShowTheirRoomsAndADashEmptiesOne()
	{
		using (Session s = Session.InLobby())
		{
			s.Say("LobbyGameRoom|0|초보방|100000|1|1|0|alice|bob|-|-|-", "LobbyGameRoom|2|고수방|300000|3|2|1|carol|dave|erin|-|-");
			// The title label shows the field after the stake (1 and 3 here), not the room name;
			// two player names give the lobby_num2 sprite and three give lobby_num3.
			Assert.Equal(new[] { "1", "100,000", "", "ENTER", "lobby_num2" }, new[] { "m_RoomTitle#0", "m_EnterMoney#0", "m_RoomType#0", "m_ButtonName#0", "m_number#0" }.Select(s.Shown));
			Assert.Equal(new[] { "3", "300,000", "222", "ENTER", "lobby_num3" }, new[] { "m_RoomTitle#2", "m_EnterMoney#2", "m_RoomType#2", "m_ButtonName#2", "m_number#2" }.Select(s.Shown));
			// Three of the four player slots hold names (carol, dave, erin), so only the fourth
			// member icon is hidden.
			Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => s.Active("m_Member" + i + "#2")));
			Assert.Equal("icon_woman", s.Shown("m_Member1#2"));
			// Row 1 got no LobbyGameRoom line, so its button stays MAKE.
			Assert.Equal("MAKE", s.Shown("m_ButtonName#1"));

			// A dash in place of the room fields clears row 2 back to an empty MAKE row with its
			// members hidden.
			s.Say("LobbyGameRoom|2|-");
			Assert.Equal("MAKE", s.Shown("m_ButtonName#2"));
			Assert.Equal("", s.Shown("m_RoomTitle#2"));
			Assert.False(s.Active("m_Member0#2"));
		}
	}

	[Fact]
	public void UserListShowsOneRowPerPlayer()
	{
		using (Session s = Session.InLobby())
		{
			// Rows are collected between LobbyUserStart and LobbyUserPrint; a room field of -1
			// shows 대기실 and 3 shows 3번방.
			s.Say("LobbyUserStart", "LobbyUser|0|alice|Alice|1500000|-1|1|1|3|500", "LobbyUser|1|bob|Bob|150000|3|1|1|2|0", "LobbyUserPrint");
			Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(i => s.Active("UserRow#" + i)));
			Assert.Equal(new[] { "Alice", "신", "대기실", "Bob", "지존", "3번방" },
			             new[] { "m_lblNick#0", "m_lblLevel#0", "m_lblRoomNo#0", "m_lblNick#1", "m_lblLevel#1", "m_lblRoomNo#1" }.Select(s.Shown));

			// A shorter second list hides the leftover row, so only row 0 stays active;
			// LobbyPlayers lines fill the same rows as LobbyUser lines.
			s.Say("LobbyUserStart", "LobbyPlayers|0|1|Carol|2|80000", "LobbyUserPrint");
			Assert.Equal(new[] { true, false }, Enumerable.Range(0, 2).Select(i => s.Active("UserRow#" + i)));
			Assert.Equal(new[] { "Carol", "영웅", "2번방" }, new[] { "m_lblNick#0", "m_lblLevel#0", "m_lblRoomNo#0" }.Select(s.Shown));
		}
	}

	[Fact]
	public void ClickingARoomJoinsItAndAnEmptyRowOffersToCreateOne()
	{
		using (Session s = Session.InLobby())
		{
			// Row 5 has no room, so entering it opens the create-room dialog instead of joining;
			// the popup is then closed.
			s.Do("click RoomRow#5 OnClickEnter");
			Assert.True(s.Active("m_CreateRoomInst"));
			s.Do("click m_PopupInst HiddenPopupContainer");

			s.Say("LobbyGameRoom|4|초보방|100000|2|1|0|bob|-|-|-|-");
			s.Do("click RoomRow#4 OnClickEnter");
			// Joining row 4 stores its stake (100000) and the field after it (2) as the entry
			// money and the game rule.
			Assert.Equal("RoomJoin|4|||||||||", s.Sent("RoomJoin"));
			Assert.Equal(100000, GameManger.Instance.globalInfo.APPLICATION_ROOMIN_MONEY);
			Assert.Equal(2, GameManger.Instance.globalInfo.APPLICATION_Game_Rule);

			s.Do("click RoomRow#5 OnClickEnter");
			Assert.True(s.Active("m_CreateRoomInst"));
			// Row 5 is still empty, so the same click opens the dialog again and nothing is sent.
			Assert.True(s.NothingSent("RoomJoin"));
		}
	}

	[Fact]
	public void CreateRoomSendsTheTitleStakeRuleAndSlot()
	{
		using (Session s = Session.InLobby())
		{
			s.Do("click WaitingManager BtnClick_RoomCreate", "click m_CreateRoomInst OnMoney1", "click m_CreateRoomInst OnAuto2",
			     "type m_CreateRoomInst.m_TitleLabel 즐거운 게임", "click WaitingManager OnCreateRoom");
			// Stake button 1 gives 300000, and the title typed into the dialog goes first.
			Assert.Equal("RoomMake|즐거운 게임|300000|3|1||0||||", s.Sent("RoomMake"));
			// Settle lets the dialog's closing run before checking that it is hidden.
			s.Settle();
			Assert.False(s.Active("m_CreateRoomInst"));
		}
	}

	[Fact]
	public void QuickJoinSendsTheChosenStake()
	{
		using (Session s = Session.InLobby())
		{
			s.Do("click WaitingManager BtnClick_RoomEnter", "click m_EnterRoomInst OnMoney3", "click WaitingManager OnQuickJoin");
			// Stake button 3 of the quick-join dialog gives 1000000, which is both sent and stored
			// as the entry money.
			Assert.Equal("RoomQuickJoin|1000000|||||||||", s.Sent("RoomQuickJoin"));
			Assert.Equal(1000000, GameManger.Instance.globalInfo.APPLICATION_ROOMIN_MONEY);
		}
	}

	[Fact]
	public void OpenGameroomStoresTheRoomAndLoadsTheTable()
	{
		using (Session s = Session.InLobby())
		{
			s.Say("OpenGameroom|3|즐거운 게임");
			Assert.Equal(3, GameManger.Instance.globalInfo.APPLICATION_ROOMNO);
			Assert.Equal("즐거운 게임", GameManger.Instance.globalInfo.APPLICATION_m_strRoomTitle);
			Assert.True(Engine.RunUntil(() => GameManger.Instance.curScene == CurrentScene.SCENE_GAMEIN));
		}
	}

	[Fact]
	public void DepositRequestSendsTheAmountAndOwner()
	{
		using (Session s = Session.InLobby())
		{
			s.Do("click WaitingManager On_Btn_Input5", "click WaitingManager On_Btn_Input0", "click WaitingManager On_Btn_Input1",
			     "click WaitingManager On_Btn_Input10", "type m_lblInputOwner 김철수", "click WaitingManager On_Btn_InputMoney_OK");
			// Each numbered button adds that many times 10000 and 0 clears: 5 gives 50000, 0 gives
			// 0, 1 gives 10000, and 10 brings it to 110000, which matches On_Btn_Output50 giving
			// 500000 below.
			Assert.Equal("110000", s.Shown("m_lblInputMoney"));
			Assert.Equal("ChargeRequest|110000|김철수||||||||", s.Sent("ChargeRequest"));
			s.Say("ChargeRequestOK|110000|김철수|");
			// The server's confirmation resets the amount to 0 and the owner to empty before the
			// alert shows.
			Assert.Equal("0", s.Shown("m_lblInputMoney"));
			Assert.Equal("", s.Shown("m_lblInputOwner"));
			Assert.StartsWith("충전신청이 완료", s.Shown("m_AlertInst.m_label"));
		}
	}

	[Fact]
	public void WithdrawalRequestAndItsReplies()
	{
		using (Session s = Session.InLobby())
		{
			s.Do("click WaitingManager On_Btn_Output50", "click WaitingManager On_Btn_OutputMoney_OK");
			Assert.Equal("ExchargeRequest|500000|KB|123-45|Alice Kim||||||", s.Sent("ExchargeRequest"));
			// Reply codes: 0 with the amount is success, -1 is an amount above what is held, and
			// another value (3 here) is a failure; the amount field stays at 0 throughout.
			s.Say("ExchargeRequestOK|0|500000");
			Assert.StartsWith("환전신청이 완료", s.LobbyAlert());
			s.Say("ExchargeRequestOK|-1");
			Assert.Equal("보유금액을 초과하였습니다.", s.LobbyAlert());
			s.Say("ExchargeRequestOK|3");
			Assert.Equal("요청등록이 실패되었습니다.", s.LobbyAlert());
			Assert.Equal("0", s.Shown("m_lblOutputMoney"));
		}
	}

	[Fact]
	public void SafeMovesMoneyInAndOut()
	{
		using (Session s = Session.InLobby())
		{
			s.Do("click WaitingManager On_Btn_GumgoInput10", "click WaitingManager On_Btn_GumgoInput");
			// The first field is the direction, 0 into the safe and 1 out of it; the amount field
			// resets to 0 after sending.
			Assert.Equal("GumgoMoneyRequest|0|100000||||||||", s.Sent("GumgoMoneyRequest"));
			Assert.Equal("0", s.Shown("m_lblGumgoInputMoney"));

			// The 50000 field lets the 10000 withdrawal below go through; with the session's
			// starting 500 in the safe, the same withdrawal is refused, as the field-check test
			// shows.
			s.Say("LobbyInfo|alice|Alice|50000|1500000|1|3|KB|123-45|Alice Kim|1234");
			s.Do("click WaitingManager On_Btn_GumgoOutput1", "click WaitingManager On_Btn_GumgoOutput");
			Assert.Equal("GumgoMoneyRequest|1|10000||||||||", s.Sent("GumgoMoneyRequest"));
			// A completed safe move also asks for the user list again.
			Assert.Equal("GetLobbyUser|1|200||||||||", s.Sent("GetLobbyUser"));
			Assert.Equal("0", s.Shown("m_lblGumgoOutputMoney"));
		}
	}

	[Fact]
	public void QuestionNeedsATitleAndABody()
	{
		using (Session s = Session.InLobby())
		{
			// Only the body is typed, so nothing is sent and the question window stays open; the
			// next attempt has a title but a blank body and is refused too.
			s.Do("click WaitingManager On_Btn_Qna_OK", "type m_QnaWriteInst.m_lblContents 충전이 안 돼요", "click m_PopupInst CQuestionWnd_OnOK");
			Assert.True(s.NothingSent("AddQuestion"));
			Assert.True(s.Active("m_QnaWriteInst"));
			s.Do("type m_QnaWriteInst.m_lblTitle 충전 문의", "type m_QnaWriteInst.m_lblContents ", "click m_PopupInst CQuestionWnd_OnOK");
			Assert.True(s.NothingSent("AddQuestion"));

			s.Do("type m_QnaWriteInst.m_lblContents 충전이\n안 돼요", "click m_PopupInst CQuestionWnd_OnOK");
			// The line break in the body goes out as a space.
			Assert.Equal("AddQuestion|충전 문의|충전이 안 돼요||||||||", s.Sent("AddQuestion"));
			s.Settle();
			Assert.False(s.Active("m_QnaWriteInst"));
		}
	}

	[Fact]
	public void LobbyCashBoxSendsTheChosenAmounts()
	{
		using (Session s = Session.InLobby())
		{
			s.Do("click WaitingManager BtnClick_Menu", "click WaitingManager BtnClick_ChargeOK", "click WaitingManager BtnClick_WithdrawOK");
			// With no amount chosen, neither OK button sends anything and the box stays open.
			Assert.True(s.NothingSent("ChargeRequest") && s.Active("m_CashBox"));
			s.Do("click WaitingManager BtnClick_money MoneyButton2", "click WaitingManager BtnClick_ChargeOK");
			// In the lobby's cash box, charge button 2 gives 100000 and withdraw button 1 gives
			// 50000, with no version field, unlike the request from the login screen.
			Assert.Equal("ChargeRequest|100000|||||||||", s.Sent("ChargeRequest"));
			Assert.False(s.Active("m_CashBox"));
			s.Do("click WaitingManager BtnClick_Menu", "click WaitingManager BtnClick_money_2 MoneyButton1", "click WaitingManager BtnClick_WithdrawOK");
			Assert.Equal("ExchargeRequest|50000|||||||||", s.Sent("ExchargeRequest"));
		}
	}

	[Fact]
	public void LobbyMessagesAlertAndAreStored()
	{
		using (Session s = Session.InLobby())
		{
			s.Say("LobbyAlert|서버 점검 예정", "LobbyBaseMoney|3000", "LobbyPrizeJackpot|잭팟 당첨", "CHNickFailed");
			Assert.Equal("서버 점검 예정", s.Shown("m_AlertInst.m_label"));
			Assert.Equal(3000, GameManger.Instance.lobbyInfo.BASE_MONEY);
			Assert.Equal("잭팟 당첨", GameManger.Instance.globalInfo.APPLICATION_stJackpotMsg);
			Assert.True(GameManger.Instance.lobbyInfo.m_bNickFailed);
		}
	}

	[Fact]
	public void MoneyLimitRefusesStakesTooHighForTheMoney()
	{
		// With 400000 in hand even a 100000 stake is refused by all three ways in; Room is the
		// shared start of RoomJoin, RoomMake and RoomQuickJoin.
		using (Session s = Session.InLobby(money: 400000))
		{
			s.Say("LobbyGameRoom|0|고수방|100000|1|1|0|bob|-|-|-|-");
			Assert.Equal("입장 가능 머니가 부족합니다.", s.LobbyAlert("click RoomRow#0 OnClickEnter"));
			Assert.Equal("입장 가능 머니가 부족합니다.", s.LobbyAlert("click WaitingManager BtnClick_RoomCreate", "click WaitingManager OnCreateRoom"));
			Assert.Equal("입장 가능 머니가 부족합니다.", s.LobbyAlert("click WaitingManager BtnClick_RoomEnter", "click WaitingManager OnQuickJoin"));
			Assert.True(s.NothingSent("Room"));
		}
	}

	[Fact]
	public void WithdrawalDepositAndSafeCheckTheirFields()
	{
		using (Session s = Session.InLobby())
		{
			const string output = "click WaitingManager On_Btn_OutputMoney_OK", safeIn = "click WaitingManager On_Btn_GumgoInput";
			// With no amount the withdrawal is refused, and Output1000 (10,000,000) is refused the
			// same way.
			Assert.Equal("출금액수를 확인해주세요.", s.LobbyAlert(output));
			Assert.Equal("출금액수를 확인해주세요.", s.LobbyAlert("click WaitingManager On_Btn_Output1000", output));
			// Clearing the bank number and choosing 10000 (0, then 1) gets past the amount check
			// to the missing-field alert.
			Assert.Equal("입력하지 않은 항목이 있습니다.", s.LobbyAlert("type m_lblBankNo ", "click WaitingManager On_Btn_Output0", "click WaitingManager On_Btn_Output1", output));
			Assert.Equal("입금액수를 다시 확인해주세요", s.LobbyAlert(safeIn));
			Assert.Equal("입금액수를 다시 확인해주세요", s.LobbyAlert("click WaitingManager On_Btn_GumgoInput1000", safeIn));
			// Taking 10000 out of a safe that holds 500 is refused.
			Assert.Equal("출금액수를 다시 확인해주세요", s.LobbyAlert("click WaitingManager On_Btn_GumgoOutput1", "click WaitingManager On_Btn_GumgoOutput"));
			Assert.Equal("입력하지 않은 항목이 있습니다.", s.LobbyAlert("click WaitingManager On_Btn_InputMoney_OK"));
			// With an owner typed but no amount, the amount message replaces the missing-field
			// one.
			Assert.Equal("충전금액은 1억포인트 이상입니다. 금액을 확인해주세요.", s.LobbyAlert("type m_lblInputOwner 김철수", "click WaitingManager On_Btn_InputMoney_OK"));
			Assert.True(s.NothingSent("ExchargeRequest") && s.NothingSent("ChargeRequest") && s.NothingSent("GumgoMoneyRequest"));
		}
	}
}
