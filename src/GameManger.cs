/*
 * Central client object. Awake builds the shared info holders and an unconnected UnitySocket, and
 * schedules HeartBeat every five seconds. Update takes one decrypted command line per frame from
 * the socket's parsed queue. Execute then routes it by its first '|' field to a method of that
 * name, either on this object or on the SubGameManager-tagged object for the current scene.
 * Handlers read numbered fields with API.SplitString and store the results in globalInfo,
 * refreshing WaitingManager while in the lobby. SendToServer frames outgoing commands and
 * reconnects through Reset when the socket is found disconnected.
 */
using System;
using UnityEngine;
using LSocket;

public class GameManger : MonoBehaviour {
	/// <summary>
	/// Set in Awake; UnitySocket and the handlers reach the server settings and globalInfo through
	/// it.
	/// </summary>
	public static GameManger Instance;

	public string SERVERIP;
	public int SERVERPORT;
	public string VERSION_NUM;
	public string DOMAIN;

	public CurrentScene curScene;
	public GlobalInfo globalInfo;
	public LoginInfo loginInfo;
	public LobbyInfo lobbyInfo;
	public BadukiInfo badukiInfo;

	public UnitySocket socket;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Awake() {
		Instance = this;

		globalInfo = new GlobalInfo();
		loginInfo = new LoginInfo();
		lobbyInfo = new LobbyInfo();
		badukiInfo = new BadukiInfo();

		socket = new UnitySocket();		
		// InvokeRepeating finds HeartBeat by its name, so renaming that method stops the
		// heartbeat.
		InvokeRepeating("HeartBeat", 5, 5);
	}

	// Update is called once per frame
	void Update () {
		if( socket != null ) {
			// Only this method dequeues queueMsgParsed, so the count read outside the lock cannot
			// drop to zero before Dequeue. Handling one message per frame means a burst drains
			// over several frames.
			if( socket.queueMsgParsed.Count > 0 ) {
				string msg;
				lock (socket.queueMsgParsed) msg = socket.queueMsgParsed.Dequeue();
				Execute(msg);
			}
		}	
	}

	/// <summary>
	/// SendMessage calls the method whose name equals the command. GlobalInfo's list is checked
	/// first, so its names win in every scene. Example: "LobbyQnaList|1|..." runs LobbyQnaList on
	/// this object whatever the scene.
	/// </summary>
	void Execute(string stFullCommand) {
		string stCommand = API.SplitString(stFullCommand, 1, '|');

		GameObject subGameManger = GameObject.FindWithTag("SubGameManager");
		Debug.Log("Execute: " + stFullCommand);

		if( globalInfo.handlerNameList.Exists(stItem => stItem.Equals(stCommand)) ) {
			SendMessage(stCommand, stFullCommand);
		} else if( curScene == CurrentScene.SCENE_LOGIN && loginInfo.handlerNameList.Exists(stItem => stItem.Equals(stCommand)) ) {
			subGameManger.SendMessage(stCommand, stFullCommand); 
		} else if( curScene == CurrentScene.SCENE_LOBBY && lobbyInfo.handlerNameList.Exists(stItem => stItem.Equals(stCommand)) ) {
			subGameManger.SendMessage(stCommand, stFullCommand); 
		} else if( curScene == CurrentScene.SCENE_GAMEIN && badukiInfo.handlerNameList.Exists(stItem => stItem.Equals(stCommand)) ) {
			subGameManger.SendMessage(stCommand, stFullCommand); 
		} else {
			Debug.Log("No Handler : " + curScene.ToString() + " " + stFullCommand);
		} 
	}

	/// <summary>
	/// Returns -100 with no socket and -102 when not connected; in that case Reset reconnects and
	/// this command is not sent. Otherwise it returns Send's result. Example: SendToServer("Ping")
	/// sends "Ping" followed by ten '|': eight separators for the nine slots plus the closing "||".
	/// </summary>
	public int SendToServer(string cmd, string s1 = "", string s2 = "", string s3 = "", string s4 = "", string s5 = "", string s6 = "", string s7 = "", string s8 = "")
	{
		int nReturn = -100;
		
		if(socket != null)
		{
			nReturn = -101;
			if(socket.mSocket.Connected == true)
			{
				nReturn = -103;
				string stFullCommand = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}||", cmd, s1, s2, s3, s4, s5, s6, s7, s8);
				nReturn = socket.Send(stFullCommand);
			}
			else
			{
				nReturn = -102;
				socket.Reset();
			}
		}
		
		return nReturn;
	}

	private void ClearRTMoney() {
	}
	
	private void AppendRTMoney(string stMemberID, long money) {
	}

	private void AppendNoticeList(string strTitle, string strContent) {
	}
	
	private void ClearNoticeList() {
	}

	public void LobbyNoticeList(string stFullCommand) {
		// Field 2 is the item count, and each notice takes two fields after it. With a count of 2,
		// titles are fields 3 and 5 and contents are 4 and 6. A non-numeric count makes
		// Convert.ToInt32 throw.
		int itCntList = Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
		if (itCntList <= 0)
			return;
		
		for(int i=0; i<itCntList; i++)
		{
			string strTitle = API.SplitString(stFullCommand, 3 + i*2, '|');
			string strContent = API.SplitString(stFullCommand, 4 + i*2, '|');
			AppendNoticeList(strTitle, strContent);
		}
	}
	
	public void LobbyNoticeListClear(string stFullCommand) {
		ClearNoticeList();
	}

	private void ClearChargeHist() {
	}
	
	private void AppendChargeHist(string strTime, string strMoney, int nState) {
	}

	private void ClearQuestionList() {
		if( Instance.globalInfo.m_QuestionItemQueue.Count > 0 ) {
			Instance.globalInfo.m_QuestionItemQueue.Clear();
		}
	}
	
	private void AppendQuestionList(string strTitle, string strComment, string q_day, string q_time, string strReply="", string r_day="", string r_time="") {
		// Entries missing a title or comment are dropped. In the lobby, the list view is refreshed
		// after every kept entry.
		if( strTitle == string.Empty || strComment == string.Empty )
			return;

		srQuestionItem item = new srQuestionItem();
		item.title = strTitle;
		item.comment = strComment;
		item.reply = strReply;
		item.q_day = q_day;
		item.q_time = q_time;
		item.r_day = r_day;
		item.r_time = r_time;

		Instance.globalInfo.m_QuestionItemQueue.Add(item);

		if( curScene == CurrentScene.SCENE_LOBBY ) {
			WaitingManager.Instance.SetQnaList();
		}
	}

	public void LobbyQnaList(string stFullCommand) {
		int itCntList = Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
		if (itCntList <= 0)
			return;

		// Cleared only once the count is positive, so a count of 0 keeps the old list.
		ClearQuestionList();
		for (int i=0; i<itCntList; i++) {
			// Each entry spans seven fields starting at 3 + i*7; the second entry starts at field
			// 10.
			string strTitle =   API.SplitString(stFullCommand, 3 + i*7, '|');
			string strContent = API.SplitString(stFullCommand, 4 + i*7, '|');
			string q_day =      API.SplitString(stFullCommand, 5 + i*7, '|');
			string q_time =     API.SplitString(stFullCommand, 6 + i*7, '|');
			string strReply =   API.SplitString(stFullCommand, 7 + i*7, '|');
			string r_day =      API.SplitString(stFullCommand, 8 + i*7, '|');
			string r_time =     API.SplitString(stFullCommand, 9 + i*7, '|');
			AppendQuestionList(strTitle, strContent, q_day, q_time, strReply, r_day, r_time);
		}
	}


	
	public void LobbyChargeHist(string stFullCommand) {

		int itCntList = Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
		if (itCntList <= 0)
			return;
		
		ClearChargeHist();
		for (int i=0; i<itCntList; i++) {
			string strDate =   API.SplitString(stFullCommand, 3 + i*3, '|');
			string strMoney =  API.SplitString(stFullCommand, 4 + i*3, '|');
			// The state field must parse as an int, or the whole message throws.
			int nState =       Convert.ToInt32( API.SplitString(stFullCommand, 5 + i*3, '|'));
			AppendChargeHist(strDate, strMoney, nState);
			
		}
	}
	
	public void HeartBeat() {
		// Ping goes out in every scene except login. In the lobby, HeartBeat also requests users 1
		// to MAX_LOBBY_PLAYER.
		if( curScene != CurrentScene.SCENE_LOGIN ) {
			SendToServer("Ping");
		}

		if( curScene == CurrentScene.SCENE_LOBBY ) {
			Instance.SendToServer("GetLobbyUser", API.IntToStr(1), API.IntToStr(API.MAX_LOBBY_PLAYER));
		}
	}

	public void AdminBank(string stFullCommand) {
		Debug.Log("AdminBank : " + stFullCommand);
		globalInfo.ADMINBANK_strBankName = API.SplitString(stFullCommand, 2, '|');
		globalInfo.ADMINBANK_strBankOwner = API.SplitString(stFullCommand, 3, '|');
		globalInfo.ADMINBANK_strBankNo = API.SplitString(stFullCommand, 4, '|');
		globalInfo.ADMINBANK_strAdminPhone = API.SplitString(stFullCommand, 5, '|');

		if( curScene == CurrentScene.SCENE_LOBBY ) {
			WaitingManager.Instance.SetChargeInfo();
		}
	}

	public void CloseGameroom(string stFullCommand) {
		// Relies on the CurrentScene declaration order: any scene declared after SCENE_LOBBY
		// returns to the waiting scene, and the others quit the application.
		if( curScene > CurrentScene.SCENE_LOBBY ) {
			Application.LoadLevel("Scene_Waiting");
		} else {
			Application.Quit();
		}
	}

	public void LobbyRTMoney(string stFullCommand) {
		int itCntList = Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
		if (itCntList <= 0)
			return;

		ClearRTMoney();
		for (int i=0; i<itCntList; i++) {
			string strLoginID = API.SplitString(stFullCommand, 3 + i*2, '|');
			long   RTMoney    = Convert.ToInt64(API.SplitString(stFullCommand, 4 + i*2, '|'));
			AppendRTMoney(strLoginID, RTMoney);		
		}
	}


	public void GongJiMessage(string stFullCommand) {

		string stGongJi = API.SplitString(stFullCommand, 2, '|');
		globalInfo.APPLICATION_stGongJi = stGongJi;

		if( curScene == CurrentScene.SCENE_LOBBY ) {
			WaitingManager.Instance.AppendChat();
		}
	}

	/// <summary>
	/// These empty handlers give each name in handlerNameList a method for SendMessage to reach.
	/// </summary>
	public void ComTest(string stFullCommand) {

	}

	public void CreateAccountRet(string stFullCommand) {
	}
	
	public void LoginProcess(string stFullCommand) {
	}
	
	public void MemberChat(string stFullCommand) {
	}
	
	public void Ping(string stFullCommand) {
	}
	
}
