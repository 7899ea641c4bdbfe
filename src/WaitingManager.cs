/*
 * Runs the lobby scene. Awake registers this component as the static Instance, marks the current
 * scene and asks the server for lobby users and rooms. Start then fills the profile, record,
 * charge, exchange, vault and Q&A panels from GameManger's shared lobbyInfo and globalInfo. Public
 * methods that take a raw command string read its fields with API.SplitString, write them into
 * that shared state, and refresh labels or lists. Button handlers build amounts in labels, check
 * them and send requests through GameManger.SendToServer. Room joins and creation check money
 * limits first, and OpenGameroom loads the playing scene.
 */
using UnityEngine;

public class WaitingManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it is set only once this component has woken in the loaded scene.
	/// </summary>
	public static WaitingManager Instance;


	//------------------------------------------
	public WaitingPopupController m_PopupInst;
	public RoomListManager roomListManager;
	public UserListManager userListManager;
	//------------------------------------------
	public UILabel m_lblGongJi;				//============== 공지사항

	//------------------------------------------
	public UISprite 	m_sprAvatar;			//========== 유저아바타
	public UILabel 		m_lblMyName;			//========== 유저닉네임
	public UILabel 		m_lblMyLevel;			//========== 레벨
	public UILabel 		m_lblMyMoney;			//========== 금액
	public UILabel 		m_lblMyJonJok;			//========== 전적
	public UILabel 		m_lblMyWinRate;			//========== 승률
	public UILabel 		m_lblChargeBank;		//========== 충전계좌
	public UILabel 		m_lblInputMoney;		//========== 입금금액
	public UILabel 		m_lblInputOwner;		//========== 성명
	public UILabel 		m_lblBankName;			//========== 은행명
	public UILabel 		m_lblOutputName;		//========== 예금주
	public UILabel 		m_lblBankNo;			//========== 계좌번호
	public UILabel 		m_lblOutputMoney;		//========== 출금금액

	public UILabel 		m_lblSaveMoney;			//========== 구공머니
	public UILabel 		m_lblGumgoInputMoney;	//========== 입금금액
	public UILabel 		m_lblGumgoOutputMoney;	//========== 출금금액
	//------------------------------------------

	public UnityEngine.Transform m_QnaListView;

	public UnityEngine.GameObject m_QnaInfoPrefeb;

	/// <summary>
	/// Stays null until SetQnaList first builds entries; its length is the count that SetQnaList
	/// compares against the question queue.
	/// </summary>
	private QnaInfoController[] m_QnaInstList = null;

	public UnityEngine.GameObject m_CashBox;
	public UILabel 		 CashView_Charge;
	public UILabel	 	CashView_Withdraw;

	/// <summary>
	/// The scene that OpenGameroom loads by name.
	/// </summary>
	public string nextSceneName = "Scene_Playing";



	/// <summary>
	/// Taken from GameManger.Instance.lobbyInfo when the component is constructed, so GameManger
	/// must already exist by then. Some handlers use this field and others reach lobbyInfo through
	/// GameManger directly.
	/// </summary>
	private LobbyInfo clGame = GameManger.Instance.lobbyInfo;
	//===============================================
	public  void AppendChat()
	{
		m_lblGongJi.text = GameManger.Instance.globalInfo.APPLICATION_stGongJi;
	}
	//==============================================================
	public void  SetMyInfo(){
		// The sprite name is "avatar" followed by the number that LobbyInfo folded into
		// 1..AVATAR_CNT.
		m_sprAvatar.spriteName		= "avatar" + API.IntToStr(GameManger.Instance.lobbyInfo.MINE.Avatar);
		m_lblMyName.text			= GameManger.Instance.lobbyInfo.MINE.Nick +" 님";
		// The text is "Level " joined to "1" and then to whatever API.GetLevelString returns for
		// the current money.
		m_lblMyLevel.text			= "Level "+"1"+API.GetLevelString(GameManger.Instance.lobbyInfo.MINE.Money);
		m_lblMyMoney.text			= API.IntToHanPayStr(GameManger.Instance.lobbyInfo.MINE.Money)+" "+API.WON;
	}
	//==============================================================
	public  void SetMyRateInfo(){
		m_lblMyJonJok.text			= ""+GameManger.Instance.globalInfo.APPLICATION_m_strJonJok;
		m_lblMyWinRate.text			= ""+GameManger.Instance.globalInfo.APPLICATION_m_strSongli;
	}
	//==============================================================
	public void  SetChargeInfo(){
		
		//--------------------------------------------------
		m_lblChargeBank.text		= "입금계좌:"+GameManger.Instance.globalInfo.ADMINBANK_strBankNo+"\n"+GameManger.Instance.globalInfo.ADMINBANK_strBankName +" 예금주:"+GameManger.Instance.globalInfo.ADMINBANK_strBankOwner;
	}
	//==============================================================
	public void  SetExchangeInfo(){
		//--------------------------------------------------
		m_lblBankName.text			= GameManger.Instance.globalInfo.APPLICATION_MYINFO_bankname;
		m_lblOutputName.text		= GameManger.Instance.globalInfo.APPLICATION_MYINFO_account_name;
		m_lblBankNo.text			= GameManger.Instance.globalInfo.APPLICATION_MYINFO_account_no;
	}
	//==============================================================
	
	//입금 버튼 이벤트 함수 - START
	public void On_Btn_Input0()
	{
		On_Btn_Money(0,true);
	}
	public void On_Btn_Input1()
	{
		On_Btn_Money(1,true);
	}
	public void On_Btn_Input5()
	{
		On_Btn_Money(5,true);
	}
	public void On_Btn_Input10()
	{
		On_Btn_Money(10,true);
	}
	public void On_Btn_Input50()
	{
		On_Btn_Money(50,true);
	}
	public void On_Btn_Input100()
	{
		On_Btn_Money(100,true);
	}
	public void On_Btn_Input500()
	{
		On_Btn_Money(500,true);
	}
	public void On_Btn_Input1000()
	{
		On_Btn_Money(1000,true);
	}
	//입금 버튼 이벤트 함수 - END
	
	//출금 버튼 이벤트 함수 - START
	public void On_Btn_Output0()
	{
		On_Btn_Money(0,false);
	}
	public void On_Btn_Output1()
	{
		On_Btn_Money(1,false);
	}
	public void On_Btn_Output5()
	{
		On_Btn_Money(5,false);
	}
	public void On_Btn_Output10()
	{
		On_Btn_Money(10,false);
	}
	public void On_Btn_Output50()
	{
		On_Btn_Money(50,false);
	}
	public void On_Btn_Output100()
	{
		On_Btn_Money(100,false);
	}
	public void On_Btn_Output500()
	{
		On_Btn_Money(500,false);
	}
	public void On_Btn_Output1000()
	{
		On_Btn_Money(1000,false);
	}
	//출금 버튼 이벤트 함수 - END
	
	void On_Btn_Money(int nClickedMoney, bool bInput)
	{
		// Each button step is scaled by 1000 when API.LEVERAGE is above 1000, and by 10000
		// otherwise. For example, with LEVERAGE at or below 1000, pressing the 5 button adds
		// 50000.
		int nCalcMoney = (API.LEVERAGE>1000)? nClickedMoney * 1000 :nClickedMoney * 10000 ;
		if (bInput){
			// The running total lives only in the label text, which Convert.ToInt32 parses back on
			// each press. Non-numeric text makes it throw a FormatException.
			int nMoney = System.Convert.ToInt32(m_lblInputMoney.text);
			
			// The 0 button acts as a reset, not an add. Any other button accumulates: with the
			// label at "30000", pressing 5 (at scale 10000) shows 80000.
			if (nCalcMoney == 0) {
				nMoney = 0;
				m_lblInputMoney.text = "0";
			} else {
				nMoney = nMoney + nCalcMoney;
				m_lblInputMoney.text = API.IntToStr(nMoney);
			}
		} else {
			int nMoney = System.Convert.ToInt32(m_lblOutputMoney.text);
			
			if (nCalcMoney == 0) {
				nMoney = 0;
				m_lblOutputMoney.text = "0";
			} else {
				nMoney = nMoney + nCalcMoney;
				m_lblOutputMoney.text = API.IntToStr(nMoney);
			}
		}
	}
	
	//입금신청 버튼 이벤트 함수
	public void On_Btn_InputMoney_OK()
	{
		
		string strInputMoney = m_lblInputMoney.text;
		string strClientName = m_lblInputOwner.text;
		string strMemo 		 = string.Empty;
		// Both the amount and the depositor name must be non-empty before anything is parsed or
		// sent.
		if (strInputMoney == string.Empty || strClientName == string.Empty ){
			Alert("입력하지 않은 항목이 있습니다.");
			return;
		}
		long nMoney = System.Convert.ToInt64(strInputMoney);
		// Parsed amounts under 1000 stop here with an alert, and no request is sent.
		if (nMoney < 1000){
			Alert("충전금액은 1억포인트 이상입니다. 금액을 확인해주세요.");
			return;
		}
		
		// Sends the amount and name with an empty memo. The reply arrives through ChargeRequestOK,
		// which calls InputMoneySuccess.
		GameManger.Instance.SendToServer("ChargeRequest", API.IntToStr(nMoney), strClientName, strMemo, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	//입금신청 완료 처리 함수
	private void InputMoneySuccess(string strMoney, string strUserName, string strUserAddr)
	{
		//입금금액으로 초기화
		m_lblInputMoney.text		= "0";
		// Clears the depositor name along with the amount. The string arguments are not used.
		m_lblInputOwner.text 		= string.Empty;
		
		Alert("충전신청이 완료 되었습니다. 관리자가 확인후 처리해드리겠습니다.");
	}
	
	//출금신청 버튼 이벤트 함수
	public void On_Btn_OutputMoney_OK()
	{
		string strOutputMoney 	= m_lblOutputMoney.text;
		string strBankName 		= m_lblBankName.text;
		string strBankNo 		= m_lblBankNo.text;
		string strOutputName	= m_lblOutputName.text;
		// The bank fields come from labels that SetExchangeInfo filled from the player's stored
		// account, so an empty account blocks the request.
		if (strOutputMoney == string.Empty  || strBankName == string.Empty || strBankNo== string.Empty || strOutputName == string.Empty ){
			Alert("입력하지 않은 항목이 있습니다.");
			return;
		}
		
		long nOutputMoney = System.Convert.ToInt64(strOutputMoney);
		// The amount must be positive and no more than the money in lobbyInfo.MINE. For example,
		// with 50000 held, 60000 is rejected and 50000 is allowed.
		if (nOutputMoney <= 0 || nOutputMoney > GameManger.Instance.lobbyInfo.MINE.Money ){
			Alert("출금액수를 확인해주세요.");
			return;
		}
		
		GameManger.Instance.SendToServer("ExchargeRequest", API.IntToStr(nOutputMoney),  strBankName, strBankNo, strOutputName, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	//출금신청 완료 처리 함수
	private void OutputMoneySuccess(int nRet, string strOutputMoney, string strBankName, string strBankNo, string strOutputName)
	{
		//환전금액으로 초기화
		if (nRet == 0){
			m_lblOutputMoney.text	= "0";
			
			Alert("환전신청이 완료 되었습니다. 관리자가 확인후 처리해드리겠습니다.");
		
		}
		else if (nRet == -1){
			Alert("보유금액을 초과하였습니다.");
		}
		else{
			Alert("요청등록이 실패되었습니다.");
		}
	}
	
	public void SetGumgoInfo()
	{
		// Shows the vault balance that LobbyInfo stores from its fourth payload field.
		m_lblSaveMoney.text = API.IntToHanPayStr(GameManger.Instance.globalInfo.APPLICATION_MYINFO_savemoney) +  API.WON;
	}
	//입금 버튼 이벤트 함수 - START
	public void On_Btn_GumgoInput0()
	{
		On_Btn_GumgoMoney(0,true);
	}
	public void On_Btn_GumgoInput1()
	{
		On_Btn_GumgoMoney(1,true);
	}
	public void On_Btn_GumgoInput5()
	{
		On_Btn_GumgoMoney(5,true);
	}
	public void On_Btn_GumgoInput10()
	{
		On_Btn_GumgoMoney(10,true);
	}
	public void On_Btn_GumgoInput50()
	{
		On_Btn_GumgoMoney(50,true);
	}
	public void On_Btn_GumgoInput100()
	{
		On_Btn_GumgoMoney(100,true);
	}
	public void On_Btn_GumgoInput500()
	{
		On_Btn_GumgoMoney(500,true);
	}
	public void On_Btn_GumgoInput1000()
	{
		On_Btn_GumgoMoney(1000,true);
	}
	//입금 버튼 이벤트 함수 - END
	
	//출금 버튼 이벤트 함수 - START
	public void On_Btn_GumgoOutput0()
	{
		On_Btn_GumgoMoney(0,false);
	}
	public void On_Btn_GumgoOutput1()
	{
		On_Btn_GumgoMoney(1,false);
	}
	public void On_Btn_GumgoOutput5()
	{
		On_Btn_GumgoMoney(5,false);
	}
	public void On_Btn_GumgoOutput10()
	{
		On_Btn_GumgoMoney(10,false);
	}
	public void On_Btn_GumgoOutput50()
	{
		On_Btn_GumgoMoney(50,false);
	}
	public void On_Btn_GumgoOutput100()
	{
		On_Btn_GumgoMoney(100,false);
	}
	public void On_Btn_GumgoOutput500()
	{
		On_Btn_GumgoMoney(500,false);
	}
	public void On_Btn_GumgoOutput1000()
	{
		On_Btn_GumgoMoney(1000,false);
	}
	//출금 버튼 이벤트 함수 - END

	void On_Btn_GumgoMoney(int nClickedMoney, bool bInput)
	{
		// Uses the same LEVERAGE scaling and the same 0-as-reset rule as On_Btn_Money, but writes
		// the label once after either branch.
		int nCalcMoney = (API.LEVERAGE>1000)? nClickedMoney * 1000 :nClickedMoney * 10000 ;
		if (bInput==true){
			int nMoney = System.Convert.ToInt32(m_lblGumgoInputMoney.text);
			
			if (nCalcMoney == 0) {
				nMoney = 0;
			} else {
				nMoney = nMoney + nCalcMoney;
			}
			
			m_lblGumgoInputMoney.text = API.IntToStr(nMoney);
		} else {
			int nMoney = System.Convert.ToInt32(m_lblGumgoOutputMoney.text);
			
			if (nCalcMoney == 0) {
				nMoney = 0;
			} else {
				nMoney = nMoney + nCalcMoney;
			}
			
			m_lblGumgoOutputMoney.text = API.IntToStr(nMoney);
		}
	}
	
	public void On_Btn_GumgoInput()
	{
		long nInGumgoMoney = 0;
		
		// The input must be positive and no more than the carried money; otherwise an alert is
		// shown and nothing is sent.
		nInGumgoMoney = System.Convert.ToInt32(m_lblGumgoInputMoney.text);
		if (nInGumgoMoney <= 0 || nInGumgoMoney > GameManger.Instance.lobbyInfo.MINE.Money){
			m_PopupInst.DisplayPopupContainer(PopupContainerType.Alert, true, "입금액수를 다시 확인해주세요","");
			return;
		}

		// The first argument tells the two vault directions apart: "0" here and "1" in
		// On_Btn_GumgoOutput. The label is reset right after sending, without waiting for a reply.
		GameManger.Instance.SendToServer("GumgoMoneyRequest", "0", API.IntToStr(nInGumgoMoney), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty );

		m_lblGumgoInputMoney.text = "0";
	}
	
	public void On_Btn_GumgoOutput()
	{
		long nOutGumgoMoney 	= 0;
		
		nOutGumgoMoney = System.Convert.ToInt32(m_lblGumgoOutputMoney.text);
		// Withdrawals are checked against the stored vault balance, not against the carried money.
		if (nOutGumgoMoney <= 0 || nOutGumgoMoney > GameManger.Instance.globalInfo.APPLICATION_MYINFO_savemoney){
			m_PopupInst.DisplayPopupContainer(PopupContainerType.Alert, true, "출금액수를 다시 확인해주세요","");
			return;
		}
		
		GameManger.Instance.SendToServer("GumgoMoneyRequest", "1", API.IntToStr(nOutGumgoMoney), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty );
		// Right after the vault request, asks for lobby users from 1 up to MAX_LOBBY_PLAYER so the
		// player list can show updated money.
		GameManger.Instance.SendToServer("GetLobbyUser", API.IntToStr(1L), API.IntToStr(API.MAX_LOBBY_PLAYER), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

		m_lblGumgoOutputMoney.text = "0";
	}
	
	//QNA - 작성하기 버튼 이벤트 함수
	public void On_Btn_Qna_OK()
	{
		// Opens the QnaWrite popup; the message text is passed along with it.
		m_PopupInst.DisplayPopupContainer(PopupContainerType.QnaWrite, true, "종료 하시겠습니까?","");
	}
	
	public void SetQnaList()
	{
		// Entries are rebuilt only when the queue holds more items than are instantiated. An equal
		// or smaller count leaves the existing entries as they are.
		int nQnaCount = GameManger.Instance.globalInfo.m_QuestionItemQueue.Count;
		int nInstantiatedCount = (m_QnaInstList!=null) ? m_QnaInstList.Length : 0;
		
		if (nInstantiatedCount < nQnaCount){
			//동적으로 생성된 컨트롤 객체 UI 제거
			if (nInstantiatedCount > 0){
				// Every old entry is destroyed before the array is replaced, so no orphaned
				// objects stay under the list view.
				for(int i = 0; i < m_QnaInstList.Length; i++)
				{
					Destroy(m_QnaInstList[i].gameObject);
				}
			}
			
			//새로운 개수로 객체 배열 생성
			m_QnaInstList = new QnaInfoController[nQnaCount];
			
			for(int i = 0; i < nQnaCount; i++)
			{
				// Each entry is placed at the list view's position and parented to it with unit
				// scale. It is named "Qna_Info" plus its index and bound to that queue index by
				// SetData.
				GameObject QnaInfoObj = Instantiate(m_QnaInfoPrefeb, m_QnaListView.position, m_QnaListView.rotation) as GameObject;
				QnaInfoObj.transform.parent 	= m_QnaListView;
				QnaInfoObj.transform.localScale	= Vector3.one;
				QnaInfoObj.transform.name		= "Qna_Info" + API.IntToStr(i);
				m_QnaInstList[i] = QnaInfoObj.GetComponent<QnaInfoController>();
				
				m_QnaInstList[i].SetData(i);
			}
		}
	}
	
	//게임방입장 버튼  이벤트 함수
	public void OnQuickJoin()
	{
		// The popup is hidden before its chosen room money is read; the enter-room component still
		// holds the value.
		m_PopupInst.HiddenPopupContainer();

		clGame.BASE_MONEY =  m_PopupInst.m_EnterRoomInst.m_nRoomMoney;
		GameManger.Instance.globalInfo.APPLICATION_ROOMIN_MONEY = m_PopupInst.m_EnterRoomInst.m_nRoomMoney;
		
		// CheckMoneyLimit returns -1 or 1 to block entry, and each gets its own alert. Any other
		// result lets the request through.
		int nCheck = clGame.CheckMoneyLimit(clGame.BASE_MONEY, clGame.MINE.Money);
		if (nCheck == -1){
			Alert("입장 가능 머니가 부족합니다.");
			return;
		}else if (nCheck == 1){
			Alert("보유머니가 많아 입장하실 수 없습니다.");
			return;
		}

		// Sends only the base money; the server chooses the room.
		GameManger.Instance.SendToServer("RoomQuickJoin", API.IntToStr(clGame.BASE_MONEY), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	//게임방생성 버튼  이벤트 함수
	public void OnCreateRoom()
	{
		m_PopupInst.HiddenPopupContainer();

		// The rule, base money and title are written to globalInfo before the money check. After a
		// rejected check they stay set even though nothing is sent.
		int nGameTableRule = m_PopupInst.m_CreateRoomInst.m_nRule;
		GameManger.Instance.globalInfo.APPLICATION_Game_Rule	= nGameTableRule;

		clGame.BASE_MONEY =  m_PopupInst.m_CreateRoomInst.m_nRoomMoney;
		GameManger.Instance.globalInfo.APPLICATION_ROOMIN_MONEY = clGame.BASE_MONEY;
		
		int nCheck = clGame.CheckMoneyLimit(clGame.BASE_MONEY, clGame.MINE.Money);
		if (nCheck == -1){
			Alert("입장 가능 머니가 부족합니다.");
			return;
		}else if (nCheck == 1){
			Alert("보유머니가 많아 입장하실 수 없습니다.");
			return;
		}

		string strRoomTitle = m_PopupInst.m_CreateRoomInst.m_TitleLabel.text;
		GameManger.Instance.globalInfo.APPLICATION_m_strRoomTitle = strRoomTitle;
		
			// Also sends the currently selected room number from earlier room clicks and a fixed
			// value of 1.
			GameManger.Instance.SendToServer("RoomMake", strRoomTitle, API.IntToStr(clGame.BASE_MONEY), API.IntToStr(nGameTableRule), API.IntToStr(1), string.Empty, API.IntToStr(clGame.m_nSeletedRoomNo), string.Empty, string.Empty);
	}
	
	//Room Item Click Event
	public void OnClickRoom(RoomController roomItem)
	{
		int nSelected = roomItem.m_RoomNo;
		// Negative room numbers are ignored. Any other number is stored as the selection before
		// its slot is checked.
		if (nSelected >= 0){
			clGame.m_nSeletedRoomNo = nSelected;
			srRoomInfo RoomInfo = GameManger.Instance.lobbyInfo.ROOM[nSelected];
			// An empty slot opens the create-room popup instead of joining. A full slot marked
			// rsCannotJoin returns silently.
			if (RoomInfo.Enable == true){
				if (RoomInfo.State == enRoomState.rsCannotJoin)
					return;
				//입장하고자 하는 방이 베터머니에 따라 들어갈 수 있는 머니의 최저 머니와, 최고머니를 넘었는지 체크 하는거
				int nCheck = clGame.CheckMoneyLimit(RoomInfo.SeedMoney, clGame.MINE.Money);
				if (nCheck == -1){
					Alert("입장 가능 머니가 부족합니다.");
					return;
				}else if (nCheck == 1){
					Alert("보유머니가 많아 입장하실 수 없습니다.");
					return;
				}
				// The room's seed money and rule are recorded before RoomJoin is sent, so the game
				// scene can read them once OpenGameroom loads it.
				clGame.BASE_MONEY = RoomInfo.SeedMoney;
				GameManger.Instance.globalInfo.APPLICATION_Game_Rule = RoomInfo.Rule;
				GameManger.Instance.globalInfo.APPLICATION_ROOMIN_MONEY = RoomInfo.SeedMoney;

				GameManger.Instance.SendToServer("RoomJoin", API.IntToStr(RoomInfo.No), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

			}
			else{
				BtnClick_RoomCreate();
			}
		}
	}



	void Start()
	{
		// The cash box starts hidden with both amount views cleared.
		m_CashBox.SetActive(false);
		CashView_Charge.text = "";
		CashView_Withdraw.text = "";


		AppendChat();
		// The panels are filled here only if LobbyInfo has already set an ID. Otherwise LobbyInfo
		// fills them through ReceivedMyInfo when the data arrives.
		if (GameManger.Instance.lobbyInfo.MINE.ID != string.Empty){
			SetMyInfo();
			SetMyRateInfo();
			SetChargeInfo();
			SetExchangeInfo();
			SetGumgoInfo();
			SetQnaList();
		}

	}

	void Awake()
	{
		// Instance must be set before the user and room requests go out, so handlers for their
		// replies can find this component.
		Instance = this;
		GameManger.Instance.curScene = CurrentScene.SCENE_LOBBY;
		GameManger.Instance.SendToServer("GetLobbyUser", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		GameManger.Instance.SendToServer("GetLobbyRoom", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	// Update is called once per frame
	void Update () {

	}
	//===============================================
	void Alert(string strErrorMsg)
	{
		m_PopupInst.DisplayPopupContainer(PopupContainerType.Alert, true, strErrorMsg, "");
	}
	//===============================================

	public void BtnClick_QuoteOK()
	{
		m_PopupInst.DisplayPopupContainer(PopupContainerType.Quote, false, string.Empty,"");
		// Hides the Quote popup and then ends the process outright.
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}
	
	public void BtnClick_GameExit()
	{
		// Reuses the Quote popup as the exit confirmation; BtnClick_QuoteOK handles the confirm.
		m_PopupInst.DisplayPopupContainer(PopupContainerType.Quote, true, "ဂိမ္းမွ ထြက္ပါမည္လား ?","");
	}

	public void BtnClick_Menu()
	{
		// The cash box is the second path for charge and withdraw requests, separate from the
		// labelled forms above.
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
		// Copies the text of the button's child label as the charge amount, so the amount is
		// whatever that label shows.
		CashView_Charge.text = btn.GetComponentInChildren<UILabel>().text;


	}

	public void BtnClick_money_2(GameObject btn)
	{
		CashView_Withdraw.text = btn.GetComponentInChildren<UILabel>().text;

	}

	public void BtnClick_ChargeOK()
	{
		string stCharge = CashView_Charge.text;

		// Empty text just returns and leaves the cash box open.
		if (stCharge == "") {
		
		CashView_Charge.text = "";
		return;
		}
		// Sends the view text as it is, with no parsing or range check, then clears it and closes
		// the box.
		GameManger.Instance.SendToServer("ChargeRequest", stCharge, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);


		CashView_Charge.text = "";
		m_CashBox.SetActive(false);
		}
	public void BtnClick_ChargeCancel()
	{
		CashView_Charge.text = "";
		m_CashBox.SetActive(false);
	}

	public void BtnClick_WithdrawOK()
	{
		string CashMoney = CashView_Withdraw.text;
		if (CashMoney == "") {
		
			CashView_Withdraw.text = "";
			return;
		}

		// Like BtnClick_ChargeOK, sends the unparsed text and skips the bank fields and balance
		// check that On_Btn_OutputMoney_OK makes.
		GameManger.Instance.SendToServer("ExchargeRequest", CashMoney, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

		CashView_Withdraw.text = "";
		m_CashBox.SetActive(false);
	}

	public void BtnClick_WithdrawCancel()
	{
		CashView_Withdraw.text = "";
		m_CashBox.SetActive(false);
	}
	
	public void BtnClick_RoomCreate()
	{
		m_PopupInst.DisplayPopupContainer(PopupContainerType.CreateRoom, true, string.Empty,"");
	}
	
	public void BtnClick_RoomEnter()
	{
		m_PopupInst.DisplayPopupContainer(PopupContainerType.EnterRoom, true, string.Empty,"");
	}

	private void SetAllRoomSetup()
	{
		// Every room update calls this, so the whole room list is reset from lobbyInfo each time.
		roomListManager.Reset();
	}

	private void SetAllUserSetup()
	{	
		userListManager.Reset();
	}


	/// <summary>
	/// Refreshes the panels that depend on LobbyInfo's fields. The record panel is refreshed later
	/// by SendUserWinRate.
	/// </summary>
	private void ReceivedMyInfo()
	{	SetMyInfo();
		SetExchangeInfo();
		SetGumgoInfo();
	}

	public void CHNickFailed(string stFullCommand)
	{
		// Only sets the flag; nothing in this class reads it.
		GameManger.Instance.lobbyInfo.m_bNickFailed = true;
	}
	public void ChargeRequestOK(string stFullCommand)
	{
		// Payload fields 2 to 4 are read and handed to InputMoneySuccess, which does not use them.
		string strMoney 	= API.SplitString(stFullCommand, 2);
		string stUserName 	= API.SplitString(stFullCommand, 3);
		string stUserAddr 	= API.SplitString(stFullCommand, 4);
		InputMoneySuccess(strMoney, stUserName, stUserAddr);
	}
	public void GameLetter(string stFullCommand)
	{

	}


	public void LobbyAlert(string stFullCommand)
	{
		Alert(API.SplitString(stFullCommand, 2));
	}
	public void LobbyBaseMoney(string stFullCommand)
	{
		// Replaces the shared base money with payload field 2, which must parse as an Int32.
		GameManger.Instance.lobbyInfo.BASE_MONEY	= System.Convert.ToInt32(API.SplitString(stFullCommand, 2));
	}
	public void LobbyGameRoom(string stFullCommand)
	{
			int i, j;
			int nCount = 0;
			
			// Field 2 is the slot index. Values outside 0..MAX_ROOM_ALL_LIST-1 are dropped before
			// anything is written.
			i = System.Convert.ToInt32(API.SplitString(stFullCommand, 2));
			
			if (i < 0 || i >= API.MAX_ROOM_ALL_LIST) return;
			GameManger.Instance.lobbyInfo.ROOM[i].No					= i;
			GameManger.Instance.lobbyInfo.ROOM[i].Title       			= API.SplitString(stFullCommand, 3);
			// An empty or "-" title marks the slot as disabled. The remaining fields are then
			// skipped, but the list is still refreshed.
			if (GameManger.Instance.lobbyInfo.ROOM[i].Title == string.Empty || GameManger.Instance.lobbyInfo.ROOM[i].Title == "-"){
				GameManger.Instance.lobbyInfo.ROOM[i].Enable			= false;
				SetAllRoomSetup();
				return ;
			}
			GameManger.Instance.lobbyInfo.ROOM[i].SeedMoney	  			= System.Convert.ToInt64(API.SplitString(stFullCommand, 4));
			GameManger.Instance.lobbyInfo.ROOM[i].Rule        			= System.Convert.ToInt32(API.SplitString(stFullCommand, 5));
			GameManger.Instance.lobbyInfo.ROOM[i].Grade       			= System.Convert.ToInt32(API.SplitString(stFullCommand, 6));
			GameManger.Instance.lobbyInfo.ROOM[i].bPasswd     			= (System.Convert.ToInt32(API.SplitString(stFullCommand, 7))==0)?false:true;

			GameManger.Instance.lobbyInfo.ROOM[i].User					= 0;
			
			// Fields 8 to 12 are the five seats. A trimmed value of "-" or empty counts as a free
			// seat. For example, names in fields 8 and 10 give User = 2.
			for (j = 0; j < 5; j++)
			{
				string stTempName = API.SplitString(stFullCommand, 8 + j);
				stTempName = stTempName.Trim();
				
				if (stTempName != "-" && stTempName != string.Empty){
					GameManger.Instance.lobbyInfo.ROOM[i].UserID[j]	= API.SplitString(stFullCommand, 8 + j);
					nCount++;
				}
				else{
					GameManger.Instance.lobbyInfo.ROOM[i].UserID[j] = string.Empty;
				}
			}
			

			GameManger.Instance.lobbyInfo.ROOM[i].User					= nCount;

			GameManger.Instance.lobbyInfo.ROOM[i].MaxUser 				= API.MAX_ROOM_PLAYER;

			// The room becomes rsCannotJoin once the occupied seats reach MAX_ROOM_PLAYER.
			// OnClickRoom checks that state.
			if (nCount >= API.MAX_ROOM_PLAYER)
				GameManger.Instance.lobbyInfo.ROOM[i].State 			= enRoomState.rsCannotJoin;
			else
				GameManger.Instance.lobbyInfo.ROOM[i].State 			= enRoomState.rsCanJoin;
			
			GameManger.Instance.lobbyInfo.ROOM[i].Enable				= true;

			SetAllRoomSetup();
	}
	public void LobbyInfo(string stFullCommand)
	{
			// Payload layout: 2 ID, 3 nickname, 4 vault money, 5 money, 6 sex, 7 avatar, 8 to 10
			// bank name, account number and account name, 11 vault password.
			GameManger.Instance.lobbyInfo.MINE.ID       			= API.SplitString(stFullCommand, 2);
			GameManger.Instance.lobbyInfo.MINE.Nick     			= API.SplitString(stFullCommand, 3);
			GameManger.Instance.globalInfo.APPLICATION_NICKNAME		= GameManger.Instance.lobbyInfo.MINE.Nick;
			
			GameManger.Instance.globalInfo.APPLICATION_MYINFO_savemoney  = System.Convert.ToInt64(API.SplitString(stFullCommand, 4));
			
			GameManger.Instance.lobbyInfo.MINE.Money    			= System.Convert.ToInt64(API.SplitString(stFullCommand, 5));
			GameManger.Instance.lobbyInfo.MINE.Sex     				= System.Convert.ToInt32(API.SplitString(stFullCommand, 6));
			// The avatar number is folded into 1..AVATAR_CNT for non-negative input. With
			// AVATAR_CNT at 12, a value of 23 gives 12. SetMyInfo builds the sprite name "avatar"+n
			// from it.
			GameManger.Instance.lobbyInfo.MINE.Avatar   			= System.Convert.ToInt32(API.SplitString(stFullCommand, 7))%API.AVATAR_CNT + 1;
			
			GameManger.Instance.globalInfo.APPLICATION_MYINFO_bankname   = API.SplitString(stFullCommand, 8);
			GameManger.Instance.globalInfo.APPLICATION_MYINFO_account_no = API.SplitString(stFullCommand, 9);
			GameManger.Instance.globalInfo.APPLICATION_MYINFO_account_name = API.SplitString(stFullCommand, 10);

			GameManger.Instance.globalInfo.APPLICATION_MYINFO_gumgopass = API.SplitString(stFullCommand, 11);
			// StartMoney is captured only while it is still zero, so later LobbyInfo updates keep
			// the first money seen.
			if (GameManger.Instance.lobbyInfo.MINE.StartMoney == 0L){
				GameManger.Instance.lobbyInfo.MINE.StartMoney     	= GameManger.Instance.lobbyInfo.MINE.Money;
			}
			
			// The win-rate request uses the ID just stored. Its reply is handled by
			// SendUserWinRate.
			ReceivedMyInfo();
			GameManger.Instance.SendToServer("GetUserWinRate", GameManger.Instance.lobbyInfo.MINE.ID, string.Empty,string.Empty,string.Empty,string.Empty,string.Empty, string.Empty, string.Empty);
	}
	public void LobbyJackpot(string stFullCommand)
	{
	}
	public void LobbyPlayers(string stFullCommand)
	{
			// Field 2 is the first slot and field 3 the entry count. Each entry takes three fields
			// starting at 4, in the order nickname, room, money.
			int nStartIndex = System.Convert.ToInt32(API.SplitString(stFullCommand, 2));
			int nCount = System.Convert.ToInt32(API.SplitString(stFullCommand, 3));
			
			if (nCount <= 0 ){
				return ;
			}
			// A start slot outside the player array drops the whole message.
			if (nStartIndex < 0 || nStartIndex >= API.MAX_LOBBY_PLAYER) return;
			// The count is trimmed to fit the array. For example, with a start of
			// MAX_LOBBY_PLAYER-2, a count of 5 is cut to 2.
			if (nCount > API.MAX_LOBBY_PLAYER - nStartIndex)
				nCount = API.MAX_LOBBY_PLAYER - nStartIndex;
			for (int i = 0; i < nCount; i++){
				GameManger.Instance.lobbyInfo.PLAYER[i+nStartIndex].Nick   	= API.SplitString(stFullCommand, 4 + i * 3);
				GameManger.Instance.lobbyInfo.PLAYER[i+nStartIndex].Money   = System.Convert.ToInt64(API.SplitString(stFullCommand, 6 + i * 3));
				GameManger.Instance.lobbyInfo.PLAYER[i+nStartIndex].Room    = System.Convert.ToInt32(API.SplitString(stFullCommand, 5 + i * 3));
				GameManger.Instance.lobbyInfo.PLAYER[i+nStartIndex].Enable  = true;
				// The enabled-user counter goes up once per written entry, even for a slot that
				// was already enabled. LobbyUserStart resets it.
				clGame.m_iAllEnableUserCont ++;
			}

	}

	public void LobbyPrizeJackpot(string stFullCommand)
	{
		string stPrizeMsg = API.SplitString(stFullCommand, 2);
		if (stPrizeMsg != string.Empty){
			GameManger.Instance.globalInfo.APPLICATION_stJackpotMsg = stPrizeMsg;
			GameManger.Instance.globalInfo.APPLICATION_JMSG_SAVED_TIME = API.SpeedGetTickCount();
		}
	}
	public void LobbyUser(string stFullCommand)
	{
			// Field 2 is the slot, and any index outside the array is ignored. Fields 3 to 10
			// follow in the order of the assignments below.
			int i = System.Convert.ToInt32(API.SplitString(stFullCommand, 2));
			
			if (i < 0 || i >= API.MAX_LOBBY_PLAYER) return;
			
			clGame.PLAYER[i].ID    		= API.SplitString(stFullCommand, 3);
			clGame.PLAYER[i].Nick  		= API.SplitString(stFullCommand, 4);
			clGame.PLAYER[i].Money 		= System.Convert.ToInt64(API.SplitString(stFullCommand, 5));
			clGame.PLAYER[i].Room  		= System.Convert.ToInt32(API.SplitString(stFullCommand, 6));
			clGame.PLAYER[i].Grade 		= System.Convert.ToInt32(API.SplitString(stFullCommand, 7));
			clGame.PLAYER[i].Sex   		= System.Convert.ToInt32(API.SplitString(stFullCommand, 8));
			// Folded into 1..AVATAR_CNT the same way as the player's own avatar in LobbyInfo.
			clGame.PLAYER[i].Avatar		= System.Convert.ToInt32(API.SplitString(stFullCommand, 9))%API.AVATAR_CNT + 1;
			clGame.PLAYER[i].SaveMoney	= System.Convert.ToInt64(API.SplitString(stFullCommand, 10));
			clGame.PLAYER[i].Enable  	= true;
			
	}
	public void LobbyUserStart(string stFullCommand)
	{

			// Disables every slot and zeroes the counter, so only entries that arrive after this
			// stay enabled.
			for (int i = 0; i < API.MAX_LOBBY_PLAYER; i++)
				clGame.PLAYER[i].Enable = false;
			clGame.m_iAllEnableUserCont = 0;
	}
	public void LobbyUserPrint(string stFullCommand)
	{
			// Rebuilds the user list from the PLAYER array filled by LobbyUser or LobbyPlayers.
			SetAllUserSetup();
	}

	public void ExchargeRequestOK(string stFullCommand)
	{
			// Field 2 is the result code that OutputMoneySuccess branches on. Fields 3 to 6 are
			// passed along without being used.
			int 	nRet			= System.Convert.ToInt32(API.SplitString(stFullCommand, 2));
			string 	strOutputMoney 	= API.SplitString(stFullCommand, 3);
			string 	strBankName 	= API.SplitString(stFullCommand, 4);
			string 	strBankNo 		= API.SplitString(stFullCommand, 5);
			string 	strOutputName	= API.SplitString(stFullCommand, 6);
			OutputMoneySuccess(nRet, strOutputMoney, strBankName, strBankNo, strOutputName);

	}
	public void OpenGameroom(string stFullCommand)
	{	
			int nRoomNo     = System.Convert.ToInt32(API.SplitString(stFullCommand, 2));
			string strTitle   = API.SplitString(stFullCommand, 3);
			// The room number and title are stored in globalInfo before the scene change, so the
			// next scene can read them.
			GameManger.Instance.globalInfo.APPLICATION_ROOMNO = nRoomNo;
		
			GameManger.Instance.globalInfo.APPLICATION_m_strRoomTitle = strTitle;


				// Loads the playing scene by name; this component goes away with the lobby scene.
				Application.LoadLevel(nextSceneName);


	}
	public void SendUserWinRate(string stFullCommand)
	{
		// Fields: 2 ID, 3 total rounds, 4 wins.
		string strID = API.SplitString(stFullCommand, 2);
		int nTotalRound = System.Convert.ToInt32(API.SplitString(stFullCommand, 3));
		int nWinRound = System.Convert.ToInt32(API.SplitString(stFullCommand, 4));
		
		if (strID == GameManger.Instance.globalInfo.ID){
			// Only the reply for this player's own ID updates the stored record and rate; a reply
			// for any other ID still falls through to SetMyRateInfo below. Zero rounds is raised
			// to one after the record is built, so the rate divides by a nonzero value and shows
			// 0.00%.
			GameManger.Instance.globalInfo.APPLICATION_m_strJonJok = string.Format("{0:D}승{1}패", nWinRound, nTotalRound-nWinRound);
			if (nTotalRound == 0) 
				nTotalRound++;
			
			// For example, 7 wins out of 10 rounds gives the record 7승3패 and the rate 70.00%.
			GameManger.Instance.globalInfo.APPLICATION_m_strSongli = string.Format("{0:0.00}%", (nWinRound*100 / (double)nTotalRound));
			
		}
		//대기실 내 정보 출력
		SetMyRateInfo();
	}
	public void LobbyGameRoomPrint(string stFullCommand)
	{
	}
}
