/*
 * Drives the login scene. It collects an ID and password, or sign-up details, from NGUI inputs and
 * sends them to the server through GameManger. It then reacts to the server's login replies. The
 * cash box buttons only fill labels, and a charge request is the one message sent from that box.
 * LoginRet and LoginOk answer an accepted login by sending LoginActive with the game type.
 * LoginKey stores a derived key and loads the next scene. Refusals show an alert through the
 * shared popup, and most of them also set APPLICATION_EXIT and quit.
 */
using UnityEngine;

public class LoginManager : MonoBehaviour {

	public static LoginManager Instance;
	public LoginPopupController m_PopupInst;

	/// <summary>
	/// The scene that LoginKey loads once the key arrives.
	/// </summary>
	public string nextSceneName = "Scene_Waiting";

	#region Login Box Controller

	public UIInput m_input_id;
	public UIInput m_input_passwd;

	#endregion

	#region Join Box Controller

	public GameObject m_JoinBox;

	public UIInput m_join_id;
	public UIInput m_join_passwd;
	public UIInput m_join_confirmpasswd;
	public UIInput m_join_phonenumber;
	public UIInput m_join_name;
	public UIInput m_join_bank;
	public UIInput m_join_banker;
	public UIPopupList m_join_bankname;

	#endregion

	#region CashBox Controller

	public GameObject m_CashBox;

	public UILabel CashView_Charge;
	public UILabel CashView_Withdraw;

	// Use this for initialization
	void Start () 
	{
		// Both boxes start hidden and both cash labels start empty, so the OK buttons see an empty
		// amount until a money button is pressed.
		m_JoinBox.SetActive(false);
		m_CashBox.SetActive(false);
		CashView_Charge.text = string.Empty;
		CashView_Withdraw.text = string.Empty;
	}

	#endregion

	// Use this for initialization
	void Awake () 
	{
		// Put this script instance for Global Accessing
		Instance = this;

		GameManger.Instance.curScene = CurrentScene.SCENE_LOGIN;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	#region BtnClick_Callback : This Function is Called when Control's Buttons are pressed

	public void BtnClick_GameExit()
	{
		// The answer is handled by BtnClick_QuoteOK, which ends the process, or by
		// BtnClick_QuoteCancel, which only closes the popup.
		m_PopupInst.DisplayPopupContainer(PopupContainerType.Quote, true, "ဂိမ္းမွ ထြက္ပါမည္လား ?");
	}

	public void BtnClick_Menu()
	{
		m_CashBox.SetActive(true);
	}

	public void BtnClick_Home()
	{
	}

	public void BtnClick_Cancel_Cash()
	{
		m_CashBox.SetActive(false);
	}

	public void BtnClick_BankYellow()
	{
	}

	public void BtnClick_money(GameObject btn)
	{
		// The amount is copied from the pressed button's child label, so BtnClick_ChargeOK sends
		// it exactly as displayed.
		CashView_Charge.text = btn.GetComponentInChildren<UILabel>().text;
	}

	public void BtnClick_money_2(GameObject btn)
	{
		CashView_Withdraw.text = btn.GetComponentInChildren<UILabel>().text;
	}

	public void BtnClick_ChargeOK()
	{
		string stCharge = CashView_Charge.text;
		// A chosen amount is sent with ChargeRequest; an empty charge label sends nothing.
		if (stCharge == string.Empty) 
		{
			CashView_Charge.text = string.Empty;
		}
		else
		{
			// The socket is reset before each request, here and also for login and join.
			GameManger.Instance.socket.Reset();
			GameManger.Instance.SendToServer("ChargeRequest", stCharge, GameManger.Instance.VERSION_NUM, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		}
	}

	public void BtnClick_ChargeCancel()
	{
		CashView_Charge.text = string.Empty;
		m_CashBox.SetActive(false);
	}

	public void BtnClick_WithdrawOK()
	{
		string stWithdraw = CashView_Withdraw.text;
		if (stWithdraw != string.Empty) 
		{
			CashView_Withdraw.text = string.Empty;
		}
	}
	
	public void BtnClick_WithdrawCancel()
	{
		CashView_Withdraw.text = string.Empty;
		m_CashBox.SetActive(false);
	}

	public void BtnClick_Login()
	{
		string pLoginId = m_input_id.value;
		string pLoginPw = m_input_passwd.value;

		// Both fields need at least four characters, so a three-character ID is rejected with the
		// alert.
		if(pLoginId.Length > 3 && pLoginPw.Length > 3)
		{
			// The credentials are stored in the shared global info before the request is sent.
			GameManger.Instance.globalInfo.ID = pLoginId;
			GameManger.Instance.globalInfo.PASSWORD = pLoginPw;

			GameManger.Instance.socket.Reset();
			GameManger.Instance.SendToServer("LoginID", pLoginId, pLoginPw, GameManger.Instance.VERSION_NUM, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		}
		else
						Alert("အိုင္ဒီနွင့္ စကား၀ွက္ကို စစ္ေပးပါ။");
	}

	public void BtnClick_Join()
	{
		m_JoinBox.SetActive(true);
	}

	public void BtnClick_App_Down()
	{
		string pAppUrl = "www.cardgame.example";
		// Opens the fixed download address through Application.OpenURL.
		Application.OpenURL(pAppUrl);
	}

	#endregion

	#region Join Controller

	public void BtnClick_Cancel_Join()
	{
		m_JoinBox.SetActive(false);
	}

	public void BtnClick_IDConfirm()
	{
	}

	public void BtnClick_Join_Next()
	{
		string pJoinId = m_join_id.value;
		string pJoinPw = m_join_passwd.value;
		string pJoinConfirm = m_join_confirmpasswd.value;
		string pJoinPhoneNumber = m_join_phonenumber.value;
		string pJoinName = m_join_name.value;
		string pJoinBank = m_join_bank.value;
		string pJoinBanker = m_join_banker.value;
		string pJoinBankname = m_join_bankname.value;

		// The password match is checked before the lengths, so a mismatch shows the alert even
		// when both fields are long enough.
		if(pJoinPw != pJoinConfirm)
		{
			Alert("အိုင္ဒီနွင့္ စကား၀ွက္ကို စစ္ေပးပါ။");
		}
		else if(pJoinId.Length > 3 && pJoinPw.Length > 3)
		{
			GameManger.Instance.globalInfo.ID = pJoinId;
			GameManger.Instance.globalInfo.PASSWORD = pJoinPw;
			
			GameManger.Instance.socket.Reset();
			// JoinID field order is ID, password, name, phone number, then the bank, banker and
			// bankname input values, and finally the version.
			GameManger.Instance.SendToServer("JoinID", pJoinId, pJoinPw, pJoinName, pJoinPhoneNumber, pJoinBank, pJoinBanker, pJoinBankname, GameManger.Instance.VERSION_NUM);
			
			// The join box closes only when a request is sent. After an alert it stays open with
			// its entries intact.
			m_JoinBox.SetActive(false);
		}
		else
						Alert("အိုင္ဒီနွင့္ စကား၀ွက္ကို စစ္ေပးပါ။");
	}


	#endregion

	#region Alert Controller

	public void BtnClick_AlertOK()
	{
		m_PopupInst.DisplayPopupContainer(PopupContainerType.Alert, false);
	}

	/// <summary>
	/// Every alert goes through the shared popup controller, which also switches its mask layers
	/// on.
	/// </summary>
	public void Alert( string strErrorMsg ) 
	{		
		m_PopupInst.DisplayPopupContainer(PopupContainerType.Alert, true, strErrorMsg);
	}

	#endregion

	#region Quote Controller

	public void BtnClick_QuoteOK()
	{
		m_PopupInst.DisplayPopupContainer(PopupContainerType.Quote, false);
		// Ends the process at once by killing it, rather than through Application.Quit.
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}

	public void BtnClick_QuoteCancel()
	{
		m_PopupInst.DisplayPopupContainer(PopupContainerType.Quote, false);
	}

	#endregion

	#region Login Command Process

	public void LoginAlready( string stFullCommand ) 
	{ 
		Alert("이미 접속되어 있는 아이디 입니다.\n이러한 현상이 계속될 경우 관리자에게 문의해 주십시오"); 

		// Unlike most other refusals, this one keeps the application running and only resets the
		// socket.
		GameManger.Instance.socket.Reset(); 
	}
	public void LoginBlock(string stFullCommand) 
	{ 
		// Sets the exit flag in shared global info before quitting. LoginComputer, LoginMaxUser,
		// LoginMoney, LoginVersion and LoginShutdown follow the same pattern.
		GameManger.Instance.globalInfo.APPLICATION_EXIT = true; 

		Alert("게임에서 강제종료 되었습니다.\n관리자에게 문의하십시오"); 
		
		Application.Quit(); 
	}
	public void LoginComputer(string stFullCommand) 
	{ 
		GameManger.Instance.globalInfo.APPLICATION_EXIT = true; 

		Alert("현재 컴퓨터가 계속하여 게임을 진행중입니다.\n잠시 후 다시 시도해 주십시오"); 

		Application.Quit(); 
	}

	public void LoginFail(string stFullCommand) 
	{ 
		Alert("အိုင္ဒီနွင့္ စကား၀ွက္ကို စစ္ေပးပါ။"); 
	}

	public void LoginMaxUser( string stFullCommand ) 
	{         
		GameManger.Instance.globalInfo.APPLICATION_EXIT = true;
	        Alert("서버 정원이 모두 찼습니다.\n다른 서버로 접속해 주시기 바랍니다.");
		Application.Quit(); 
	}
	
	public void LoginMoney( string stFullCommand ) 
	{         
		GameManger.Instance.globalInfo.APPLICATION_EXIT = true; 
	
		Alert("해당 서버의 입장 가능한 머니를 보유하고 있지 않습니다.");

		Application.Quit(); 
	}
	
	public void LoginVersion( string stFullCommand ) 
	{ 
		GameManger.Instance.globalInfo.APPLICATION_EXIT = true; 

		Alert("홈페이지를 방문하시어 최신버전으로 게임을 다운로드 받아 재설치 해주시기 바랍니다.");

		Application.Quit(); 
	}
	
	public void LoginShutdown( string stFullCommand ) 
	{ 
		GameManger.Instance.globalInfo.APPLICATION_EXIT = true; 
		Alert("운영시간이 아닙니다.");
		Application.Quit(); 
	}

	public void LoginOk( string stFullCommand ) 
	{ 
		GameManger.Instance.SendToServer("LoginActive", string.Empty
	                                         		  , API.IntToStr(GameManger.Instance.globalInfo.APPLICATION_GAMETYPE)
		                                 			  , string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	public void LoginKey( string stFullCommand ) 
	{
		// Parses field 2 of the '|'-separated command and stores its square as text; a value of 12
		// gives "144". Non-numeric text throws from Convert.ToInt32, and large values wrap because
		// int multiplication is unchecked by default.
		int nKeyData = System.Convert.ToInt32(API.SplitString( stFullCommand, 2, '|'));
		GameManger.Instance.globalInfo.KEY = API.IntToStr(nKeyData * nKeyData);

		// Loads the next scene only after the key is stored.
		Application.LoadLevel(nextSceneName);
	}

	public void LoginRet( string stFullCommand ) 
	{
		// The return code is field 2 of the command. 0 means accepted; -1, -2, 1 and 2 to 4 go to
		// refusal handlers, and any other code is ignored.
		int retCode = System.Convert.ToInt32(API.SplitString( stFullCommand, 2, '|' ));	

		if(retCode == 0)
		{
			// Blocks the calling thread for 100 ms before sending LoginActive.
			System.Threading.Thread.Sleep(100);
			GameManger.Instance.SendToServer("LoginActive", string.Empty
		                                 				  , API.IntToStr(GameManger.Instance.globalInfo.APPLICATION_GAMETYPE)
				                                  		  , string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		}
		else
		{
			switch(retCode)
			{
			case -1: LoginVersion(stFullCommand); break;			
			case -2: LoginShutdown(stFullCommand); break;

			case  1: LoginAlready(stFullCommand); break;			
			case  2 : case  3 : case  4 : LoginFail(stFullCommand); break;
			}
		}
	}
	
	#endregion

}
