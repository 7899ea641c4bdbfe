/*
 * Shared client state owned by GameManger. It holds server-supplied bank details, notices, profile
 * fields, the question list, and the handler names that GameManger.Execute may call on itself in
 * any scene.
 */
using System.Collections.Generic;

/// <summary>
/// One question and its reply. The reply fields are empty when AppendQuestionList is called without
/// them.
/// </summary>
public class srQuestionItem {
	public string title;
	public string comment;
	public string q_day;
	public string q_time;
	public string reply;
	public string r_day;
	public string r_time;
}


public class GlobalInfo {
	//환경 설정
	public string    KEY      = "LOGIN_KEY";

	public string 		ID;
	public string 		PASSWORD;

	public string 			ADMINBANK_strBankName;
	public string 			ADMINBANK_strBankOwner;
	public string 			ADMINBANK_strBankNo;
	public string 			ADMINBANK_strAdminPhone;

	public string			APPLICATION_stGongJi;
	public bool				APPLICATION_EXIT;
	public int 				APPLICATION_GAMETYPE = 1;
	public int 				APPLICATION_ROOMNO = -1;

	public string			APPLICATION_NICKNAME;

	public string 			APPLICATION_m_strRoomTitle;
	public string 			APPLICATION_stJackpotMsg;
	public long 			APPLICATION_JMSG_SAVED_TIME;
	public string 			APPLICATION_m_strJonJok;
	public string 			APPLICATION_m_strSongli;
	//내정보
	public long  			APPLICATION_MYINFO_savemoney;
	public string			APPLICATION_MYINFO_bankname;
	public string 			APPLICATION_MYINFO_account_name;
	public string 			APPLICATION_MYINFO_account_no;
	public string 			APPLICATION_MYINFO_gumgopass;

	public bool 			APPLICATION_m_IsRobot = false;

	public int              APPLICATION_Game_Rule;
	public long             APPLICATION_ANTE_MONEY;
	public long             APPLICATION_ROOMIN_MONEY;

	//이벤트 머니
	public long             APPLICATION_EVENTMONEY;

	/// <summary>
	/// Refilled by LobbyQnaList: cleared, then appended in message order.
	/// </summary>
	public List<srQuestionItem> m_QuestionItemQueue = new List<srQuestionItem>();

	/// <summary>
	/// Each name must equal a GameManger method name, because Execute passes it to SendMessage.
	/// </summary>
	public List<string> handlerNameList =
		new List<string> {
		"AdminBank", "CloseGameroom", "ComTest", "CreateAccountRet", 
			"GongJiMessage", "LoginProcess", "LobbyChargeHist",
			"LobbyNoticeList", "LobbyNoticeListClear", 
			"LobbyQnaList", "LobbyRTMoney", "MemberChat", "Ping"
	};
}
