/*
 * Tests the login screen through a Session that starts before login, feeding typed fields and
 * button clicks with Do and server lines with Say or Login. It covers a login rejected before any
 * connection, the login key and the switch to the lobby, each server refusal and which ones
 * request a quit, sign-up, the cash box, the exit question and the app download button. One test
 * also starts Player.exe under mono with its input redirected and drives it with the same command
 * lines, to check that confirming exit ends the process.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class LoginTests
{
	/// <summary>
	/// The alert expected for a failed local check (the login below, mismatched sign-up passwords)
	/// and for the plain refusals LoginRet 2 and 4 and LoginFail.
	/// </summary>
	const string CheckIdAlert = "အိုင္ဒီနွင့္ စကား၀ွက္ကို စစ္ေပးပါ။";

	[Fact]
	public void LoginSendsTheCredentialsAndTheKeyOpensTheLobby()
	{
		using (var s = new Session())
		{
			s.Do("type m_input_id bob", "type m_input_passwd secret", "click LoginManager BtnClick_Login");
			Assert.Equal(CheckIdAlert, s.Shown("m_AlertInst.m_label"));
			// No socket exists, so the attempt failed before connecting.
			Assert.Null(GameManger.Instance.socket.mSocket);

			s.Do("click LoginManager BtnClick_AlertOK");
			s.Login("LoginOk");
			Assert.Equal("144", GameManger.Instance.globalInfo.KEY);
			Assert.Equal(CurrentScene.SCENE_LOBBY, GameManger.Instance.curScene);

			// Stopping the server must end the receive thread within five seconds and leave -20 as
			// the last socket error.
			s.Server.Stop();
			Assert.True(GameManger.Instance.socket.rt.Join(5000), "still receiving after the server closed");
			Assert.Equal(-20, GameManger.Instance.socket.nLastError);
		}
	}

	[Fact]
	public void RefusalsAlertAndTheHardOnesQuit()
	{
		using (var s = new Session())
		{
			s.Do("type m_input_id alice", "type m_input_passwd secret", "click LoginManager BtnClick_Login");
			s.Sent("LoginID");
			foreach (string refusal in new[] { "LoginRet|2", "LoginRet|4", "LoginFail" })
			{
				s.Say(refusal);
				Assert.Equal(CheckIdAlert, s.Shown("m_AlertInst.m_label"));
				s.Do("click LoginManager BtnClick_AlertOK");
			}
			var before = GameManger.Instance.socket.mSocket;
			s.Say("LoginRet|1");
			Assert.StartsWith("이미 접속되어 있는 아이디 입니다.", s.Shown("m_AlertInst.m_label"));
			// An already-connected refusal shows its alert and swaps in a new socket, but does not
			// quit.
			Assert.NotSame(before, GameManger.Instance.socket.mSocket);
			Assert.False(Engine.QuitRequested);
		}
		var quits = new[]
		{
			("LoginRet|-1", "홈페이지를 방문하시어"), ("LoginRet|-2", "운영시간이 아닙니다."), ("LoginBlock", "게임에서 강제종료"),
			("LoginComputer", "현재 컴퓨터가"), ("LoginMaxUser", "서버 정원이"), ("LoginMoney", "해당 서버의"),
			("LoginVersion", "홈페이지를 방문하시어"), ("LoginShutdown", "운영시간이 아닙니다."),
		};
		// Each refusal gets a fresh session, since each one ends with a quit request.
		foreach ((string line, string alert) in quits)
			using (var s = new Session())
			{
				s.Do("type m_input_id alice", "type m_input_passwd secret", "click LoginManager BtnClick_Login");
				s.Sent("LoginID");
				s.Say(line);
				Assert.StartsWith(alert, s.Shown("m_AlertInst.m_label"));
				Assert.True(Engine.QuitRequested, line);
			}
	}

	[Fact]
	public void SignUpSendsJoinIdOnceThePasswordsMatch()
	{
		using (var s = new Session())
		{
			s.Do("click LoginManager BtnClick_Join");
			Assert.True(s.Active("m_JoinBox"));
			s.Do("type m_join_id bobby", "type m_join_passwd pass1", "type m_join_confirmpasswd pass2", "click LoginManager BtnClick_Join_Next");
			Assert.Equal(CheckIdAlert, s.Shown("m_AlertInst.m_label"));
			Assert.Null(GameManger.Instance.socket.mSocket);

			s.Do("click LoginManager BtnClick_AlertOK", "type m_join_confirmpasswd pass1", "type m_join_name Bob", "type m_join_phonenumber 010-1234",
			     "type m_join_bank 123-456", "type m_join_banker Bob Lee", "type m_join_bankname 국민은행", "click LoginManager BtnClick_Join_Next");
			// The fields are id, password, name, phone, account, holder and bank, then the version
			// 1.0.0; the mismatched try before sent nothing because no socket was made.
			Assert.Equal("JoinID|bobby|pass1|Bob|010-1234|123-456|Bob Lee|국민은행|1.0.0||", s.Sent("JoinID"));
			Assert.False(s.Active("m_JoinBox"));

			s.Do("click LoginManager BtnClick_Join", "click LoginManager BtnClick_Cancel_Join");
			Assert.False(s.Active("m_JoinBox"));
		}
	}

	[Fact]
	public void CashBoxCopiesAmountsAndChargeOkSendsTheChosenAmount()
	{
		using (var s = new Session())
		{
			s.Do("click LoginManager BtnClick_Menu", "click LoginManager BtnClick_money MoneyButton1", "click LoginManager BtnClick_money_2 MoneyButton2");
			Assert.True(s.Active("m_CashBox"));
			// Button 1 puts 50000 in the charge view and button 2 puts 100000 in the withdraw
			// view.
			Assert.Equal("50000", s.Shown("CashView_Charge"));
			Assert.Equal("100000", s.Shown("CashView_Withdraw"));

			s.Do("click LoginManager BtnClick_ChargeOK", "click LoginManager BtnClick_WithdrawOK");
			// The charge request here carries the version 1.0.0 after the amount; the withdraw
			// click leaves its view empty.
			Assert.Equal("ChargeRequest|50000|1.0.0||||||||", s.Sent("ChargeRequest"));
			Assert.Equal("", s.Shown("CashView_Withdraw"));

			s.Do("click LoginManager BtnClick_money MoneyButton0", "click LoginManager BtnClick_ChargeCancel");
			// Button 0 followed by cancel empties the charge view and closes the box; reopening
			// and pressing OK with nothing chosen sends nothing.
			Assert.Equal("", s.Shown("CashView_Charge"));
			Assert.False(s.Active("m_CashBox"));
			s.Do("click LoginManager BtnClick_Menu", "click LoginManager BtnClick_ChargeOK");
			Assert.True(s.NothingSent("ChargeRequest"));
		}
	}

	[Fact]
	public void ExitAsksAndItsOkEndsTheProcess()
	{
		using (var s = new Session())
		{
			s.Do("click LoginManager BtnClick_GameExit");
			s.Settle();
			Assert.Equal("ဂိမ္းမွ ထြက္ပါမည္လား ?", s.Shown("m_QuoteInst.m_label"));
			Assert.True(s.Active("m_MaskLayer0"));
			s.Do("click LoginManager BtnClick_QuoteCancel");
			s.Settle();
			// Settle lets the dialog close before both it and the mask layer are checked.
			Assert.False(s.Active("m_QuoteInst") || s.Active("m_MaskLayer0"));
		}
		using (Session s = Session.InLobby())
		{
			s.Do("click WaitingManager BtnClick_GameExit");
			s.Settle();
			Assert.Equal("ဂိမ္းမွ ထြက္ပါမည္လား ?", s.Shown("m_QuoteInst.m_label"));
			s.Do("click m_PopupInst HiddenPopupContainer");
			s.Settle();
			Assert.False(s.Active("m_QuoteInst"));
		}

		// Runs the built player as its own process; standard input takes the same command lines as
		// Do, so the two lines below open the exit question and confirm it.
		var start = new ProcessStartInfo("mono", "Player.exe 127.0.0.1 1")
		{
			WorkingDirectory = Path.GetDirectoryName(typeof(Program).Assembly.Location),
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
		};
		using (Process player = Process.Start(start))
		{
			player.StandardInput.WriteLine("click LoginManager BtnClick_GameExit");
			player.StandardInput.WriteLine("click LoginManager BtnClick_QuoteOK");
			player.StandardInput.Flush();
			// The process has twenty seconds to exit after the confirmation.
			Assert.True(player.WaitForExit(20000));
		}
	}

	[Fact]
	public void AppDownloadOpensTheAddress()
	{
		using (var s = new Session())
		{
			s.Do("click LoginManager BtnClick_App_Down");
			// Exactly one OpenURL log line is expected for the download button.
			Assert.Equal(1, s.Logged("OpenURL: www.cardgame.example"));
		}
	}
}
