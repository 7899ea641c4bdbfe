/*
 * Applies pipe-separated commands to the shared BadukiInfo state and redraws the matching seat
 * widgets for a Unity baduki table. Each public Baduki* method takes a full command string, reads
 * numbered fields with API.SplitString, and maps a player ID to a seat with GetPlayerIndex. It
 * then updates clGame and calls the m_StateCtrl Render* method that draws that part. Dealing and
 * discarding are not drawn here: ThrowCard and DealCard put items on clGame.INFO_CARD_DEAL for
 * another component to play. Awake must run before Start, because Init and InitGame both read
 * clGame and the m_Players array.
 */
using UnityEngine;
using System;

public class PlayingManager : MonoBehaviour
{
  public static PlayingManager Instance;
	// Our Variables Here
	public BadukiInfo clGame = null;
  /// <summary>
  /// Card values kept for seat 0 only. BadukiNewGame fills the first slots as it deals, and
  /// BadukiCardChange overwrites slot 2 with the replacement card. Button_BetCardChange and
  /// Button_BetCardChange_Plus copy these values into seat 0's visible cards.
  /// </summary>
  public int[] m_receiveCardNum = new int[3];
  public ChipGroupController m_ChipGroupInst = null;
  /// <summary>
  /// Indexed by seat, in the same order as clGame.PLAYER. Seat 0 is the only seat that gets real
  /// card values and its own card grade, so the code treats it as the local player's seat.
  /// </summary>
  public PlayerController[] m_Players = null;
  public GameButtonController m_ButtonCtrl = null;
  public GameStateController m_StateCtrl = null;

  public UILabel m_pJackpotWnd  = null;
  public UILabel m_lblTotalMoney = null;
  public UILabel  m_lblCallMoney = null;
  private int     m_nNoActionCount = 0;
  private int   m_nRemainedCardCnt = 0;
  private bool  m_bDrawChips = false;
  private long  m_64LastMoney = 0;
  public bool b_cardDraw = false;
  public bool button_hold_chek = false;
  public UILabel Debug_test_hn;
	public GameObject m_WarningBox;
	public UILabel m_warningText;
  public int nPrevNo;
  public int nPrevSec;
  public int test;
	private static bool BADUKI_CHECK_CALL_DIE_BUTTON_DISABLE = true;

  // Use this for initialization
  void Start()
  {
    // Init clears widgets and disables every seat, then InitGame resets round state. After that
    // the bet and money-change labels of every seat are hidden, including the boss seat's, which
    // InitGame leaves visible.
    Init();
    InitGame();

    for(int i = 0; i < API.MAX_ROOM_PLAYER; ++i)
    {
      m_Players[i].bettingMoney_all.SetActive(false);
  		m_Players[i].bet_money.text = System.String.Empty;
      m_Players[i].moneyLabel_plus.gameObject.SetActive(false);
      m_Players[i].moneyLabel_plus.text = System.String.Empty;
    }
  }

  void Awake()
  {
    // Unity runs Awake before Start, so Instance and clGame are set before Init and InitGame use
    // them.
    Instance = this;
    GameManger.Instance.curScene = CurrentScene.SCENE_GAMEIN;
    clGame = GameManger.Instance.badukiInfo;
  }

// Update is called once per frame
	void Update () {
	}

  public void OnQuit()
  {
    // When SendToServer returns less than 1, the application quits at once instead of leaving the
    // room through the server.
    if(GameManger.Instance.SendToServer("RoomExit", System.String.Empty, System.String.Empty, System.String.Empty, System.String.Empty, System.String.Empty, System.String.Empty, System.String.Empty, System.String.Empty) < 1)
    {
      Application.Quit();
    }
  }
  
  private void Init()
  {
    clGame.m_nCurTabIndex = 0;
    m_StateCtrl.m_lblChatting.text = System.String.Empty;

  	// Init PLAYER
    for(int i = 0; i < API.MAX_ROOM_PLAYER; i++)
    	{ clGame.PLAYER[i].Enable = false; }

    // All seats were disabled just above. Only BadukiSeatInformation enables a seat again.
    for(int i = 0; i < API.MAX_ROOM_PLAYER; i++)
    {
    	m_Players[i].avatarSprite.SetActive(false);
			Debug.Log("_______________avatarSprite_______________");
      m_Players[i].levelSprite.SetActive(false);
      m_Players[i].exitSprite.SetActive(false);
  		m_Players[i].nickName.text = System.String.Empty;
  		m_Players[i].moneyLabel.text = System.String.Empty;
  		m_Players[i].bettingLabel.text = System.String.Empty;
  		m_Players[i].turnSprite.SetActive(false);
  		for(int j = 0; j < API.MAX_PLAYER_CARD; j++)
  		{
				// Card objects are stored MAX_PLAYER_CARD per seat, so seat i, card j lives at
				// i * MAX_PLAYER_CARD + j.
				AnimationManager.Instance.m_Card[i * API.MAX_PLAYER_CARD + j].GetComponent<UISprite>().spriteName = "baduki_card_52";
  			AnimationManager.Instance.m_Card[i * API.MAX_PLAYER_CARD + j].SetActive(false);
  		}
  		m_Players[i].autoSprite.SetActive(false);
  		m_Players[i].fiverSprite.text = System.String.Empty;
      // Each seat is expected to have at least eight betting sprites.
      for(int j = 0; j < 8; j++)
      {
        m_Players[i].bettingSprite[j].SetActive(false);
      }
    }
		m_StateCtrl.m_ruleSprite.gameObject.SetActive(false);
  	m_ButtonCtrl.ShowButton(System.String.Empty);

    for(int i = 0; i < API.MAX_ROOM_PLAYER; i++)
    {
      m_Players[i].bossImage.SetActive(false);
      m_Players[i].bankerbox.SetActive(false);
    }

    for(int i = 0; i < 4; i++)
      { m_StateCtrl.m_smallTurn[i].SetActive(false); }
    m_StateCtrl.m_largeTurn.gameObject.SetActive(false);
  	for(int i = 0; i < API.MAX_ROOM_PLAYER; ++i)
    { m_Players[i].turnSprite.SetActive(false); }
  	// The loop bound is 1, so only seat 0's turn timer is reset and hidden.
  	for(int i = 0; i < 1; ++i)
  	{
  		m_Players[i].timeCntSprite.spriteName = "batting_05";
  	  m_Players[i].timeCntSprite.gameObject.SetActive(false);
  	}
  	for(int i = 0; i < API.MAX_ROOM_PLAYER; ++i)
  	{
  	  	m_Players[i].allinSprite.SetActive(false);
  	}


  	// The loop runs from seat 0 through seat 4 inclusive and clears three history labels per seat.
  	// m_Players and each historyLabel array need at least five and three entries.
  	for(int i = 0; i <= 4; i++)
    {
      for(int j = 0; j < 3; j++)
        m_Players[i].historyLabel[j].text = "";
    }

  	// Init runs this itself, while InitGame does not. The no-action count on clGame is reset only
  	// once per scene start.
  	clGame.ResetNoAction();
  }
  
  private void RenderSendingChips()
  {
  }
  
  private void RenderFlyingChips()
  {
  }
  
  private void RenderUser()
  {
  }

  public void ShowPassButton()
  {
    clGame.m_bShowPassButtons = true;
    m_ButtonCtrl.ShowPassButton();
  }

  public void ShowButton(string stButton)
  {
    m_ButtonCtrl.ShowButton(stButton);
  }

  public void BtnClick_GameExit()
  {
    Application.Quit();
  }

  public void BtnClick_SoundTest()
  {
    AudioManager.Instance.PlaySound(AudioClipListInfo.SOUND_JACKPOT);
  }

  private void IncreaseNoAction()
  {
    m_nNoActionCount ++;
  }

  private void SetDrawChips(bool bDraw)
  {
    m_bDrawChips    = bDraw;
  }

  private void SendUserWinRate(string playerID, int nTotalCount, int nWinCount)
  {
  }

  private void AppendMyGameHistory(int nWinFlag, string strCardString, long i64Money)
  {
    // A positive nWinFlag picks the first label and anything else picks the second.
    // BadukiResultInfo only calls this with 1 or -1. The amount is formatted with
    // API.IntToHanPayStr and API.WON and ends with a newline, so every result adds one line.
    m_StateCtrl.m_lblHistory.text += (nWinFlag > 0 ? "승" : "패") + " " + strCardString + " " + API.IntToHanPayStr(i64Money) + API.WON + "\n";
  }

  private void AppendResultChat(string stColor, string strChatMsg)
  {
    AppendChat(stColor, strChatMsg);
  }
  
  private void ThrowCard(int itPlayer, int itCardSeat, int itCard)
  {
  	// A discard entry: Throw is set, it has no delay, and its small-card seat is fixed at 2.
  	// BadukiCardChange enqueues it just before the replacement DealCard, so it comes off the queue
  	// first.
  	srBadukiCardDealInfo item = new srBadukiCardDealInfo();
  	
  	item.Dealing      = false;
  	item.Throw        = true;
  	item.Player       = itPlayer;
  	item.Card         = itCard;
  	item.CardSeat     = itCardSeat;
  	item.DealTime     = 0;
    item.CardSmallSeat = 2;
  	clGame.INFO_CARD_DEAL.Enqueue(item);
  }

  private void DealCard(int itPlayer, int itCardSeat, int itCard, int itDealTime = 0, int itSmallPos = -1)
  {
    // A deal entry with an optional delay and small-card position. Callers pass card -1 for seats
    // whose card value is not shown. For seat 0 the opening deal passes 52, the same sprite index
    // Init gives every card.
    srBadukiCardDealInfo item = new srBadukiCardDealInfo();

    item.Dealing      = false;
    item.Throw        = false;
    item.Player       = itPlayer;
    item.Card         = itCard;
    item.CardSeat     = itCardSeat;
    item.DealTime     = itDealTime;
    item.CardSmallSeat     = itSmallPos;
    clGame.INFO_CARD_DEAL.Enqueue(item);
  }
  
  public void InitGame()
  {
    // Resets all per-round state. BadukiClear and Start call it. Seat enablement, IDs and money
    // are kept, so seated players stay between rounds.
    m_bDrawChips    = true;
    clGame.bBossFirst = true;
    m_WarningBox.SetActive(false);
    b_cardDraw = false;
    button_hold_chek = false;
    m_ButtonCtrl.btn_on = 0;
    m_ButtonCtrl.SlideControl.value = 0;
    m_ButtonCtrl.Slide_Betmoney.text = clGame.INFO_TURN_SETTING.BaseMoney.ToString();
    m_ButtonCtrl.SlideControl_ON(0);
    m_ButtonCtrl.ChangeButtons.SetActive(false);
    m_ButtonCtrl.btn_boss = 0;

  	for(int i = 0; i < API.MAX_ROOM_PLAYER; i++)
  	{
      clGame.PLAYER[i].CardGrade = 0;
      clGame.PLAYER[i].CardGradeString =System.String.Empty;
      clGame.PLAYER[i].ChangeCardCount = -1;
      clGame.PLAYER[i].dieflag = false;
      clGame.PLAYER[i].exit = false;
  		clGame.INFO_PRIZE_SETTING.Enable = false;
  		clGame.INFO_PRIZE.ID = System.String.Empty;

      clGame.INFO_BETTING[i].Enable = false;
      clGame.LAST_BETTING_PLAYER = -1;

  		clGame.BOARD_INFO.IsPlaying[i] = false;

  		m_Players[i].autoSprite.SetActive(false);
  		m_Players[i].fiverSprite.text = System.String.Empty;
  		m_Players[i].emoticonSprite.SetActive(false);

      // The bet boxes of every non-boss seat are hidden. The boss seat keeps its bet display
      // unless its text is exactly "0". This works because INFO_RACE.Boss still holds the previous
      // round's boss during this loop.
      test = clGame.INFO_RACE.Boss;
      if(i != clGame.INFO_RACE.Boss)
      {
		    m_Players[i].bettingMoney_all.SetActive(false);
  	  		m_Players[i].bet_money.text = System.String.Empty;

        m_Players[i].moneyLabel_plus.gameObject.SetActive(false);
        m_Players[i].moneyLabel_plus.text = System.String.Empty;
      }

			// On the first call Boss is -1, and this check stops m_Players being indexed with -1.
			if(clGame.INFO_RACE.Boss >= 0 && m_Players[clGame.INFO_RACE.Boss].bet_money.text == "0")
			{
    		m_Players[clGame.INFO_RACE.Boss].bettingMoney_all.SetActive(false);
			}

	    for(int j = 0; j < API.MAX_PLAYER_CARD; j++)
    	{
        clGame.PLAYER[i].Card[j].Enable = false;
    	  clGame.PLAYER[i].Card[j].Select = false;
    	  clGame.PLAYER[i].Card[j].Hidden = false;
        m_StateCtrl.RenderUserCard(i, j);
      }
      clGame.PLAYER[i].ChangeHistory.Clear();
    }
    m_StateCtrl.RenderChangeHistory();
    m_StateCtrl.RenderCardGrade(true);

  	// Boss is cleared only after the loop above, which still needs the old value. BadukiBoss sets
  	// it again.
  	clGame.INFO_RACE.Boss = -1;
    clGame.INFO_RACE.Turn = 0;
    clGame.Player_HalfCount = 0;
    clGame.Player_Betting = false;
    clGame.m_bDieShow = false;
  	// Clearing the queue drops any deal or throw entries that have not been played yet from the
  	// previous round.
  	clGame.INFO_CARD_DEAL.Clear();
  	m_ButtonCtrl.HideButton();

  	clGame.INFO_MONEY.TotalMoney = 0;
  	clGame.INFO_MONEY.CallMoney = 0;
  	m_StateCtrl.RenderPanMoney();
  	AnimationManager.Instance.m_AnimChip.SetActive(false);

  	clGame.INFO_TURN.Player = -1;
    clGame.INFO_TURN_SETTING.Enable = false;
    clGame.INFO_WINNER_SETTING[0].Enable = false;
    for(int i = 0; i < 3; i++)
    {
      clGame.INFO_WINNER[i].Player = -1;
    }

  	clGame.INFO_RACE.ShowTurnImage = false;
  	clGame.INFO_RACE_CAPTION.Enable = false;
    m_StateCtrl.RenderTurnImage();

  	for(int i = 0; i < API.MAX_ROOM_PLAYER; i++)
  	{
      m_Players[i].winnerSprite.SetActive(false);
  	}
  	for(int i = 0; i < API.MAX_ROOM_PLAYER; i++)
  	{
  	  m_Players[i].loseResult.SetActive(false);
  	}
  	for(int i = 0; i < API.MAX_ROOM_PLAYER; i++)
  	{
  	  	m_Players[i].allinSprite.SetActive(false);
  	}
  	for(int i = 0; i < 1; ++i)
  	{
  	  m_Players[i].timeCntSprite.gameObject.SetActive(false);
  	}
  	clGame.m_bKeepShadow = false;
  	for(int i = 0; i < 4; i++)
  	  { clGame.m_nRace[i] = 0; }

  	GameManger.Instance.globalInfo.APPLICATION_EVENTMONEY = 0;
  }

  public void AppendChat(string stColor, string strChatMsg, int nFontSize = -1)
  {
    // The list keeps one entry per message, newline included. stColor and nFontSize do not affect
    // what is stored.
    m_StateCtrl.m_listChatString.Add(strChatMsg + "\n");
    
    // The oldest entries are removed until the count is no more than the label's maxLineCount. For
    // example, with maxLineCount 3 and a fourth message just added, index 0 is removed once and
    // three lines remain.
    for (int i = m_StateCtrl.m_listChatString.Count; i > m_StateCtrl.m_lblChatting.maxLineCount; --i)
      m_StateCtrl.m_listChatString.RemoveAt(0);
    
    m_StateCtrl.m_lblChatting.text = System.String.Empty;
    for (int i = 0; i < m_StateCtrl.m_listChatString.Count; i++)
      m_StateCtrl.m_lblChatting.text  = m_StateCtrl.m_lblChatting.text + m_StateCtrl.m_listChatString[i];
    m_StateCtrl.m_lblChatting.Invalidate(false);
  }

  public void BadukiAnimation(string stFullCommand)
  {
  }

  public void BadukiAnteMoney(string stFullCommand)
  {
    // Field 2 goes straight into the global ante. A non-numeric field makes Convert.ToInt64 throw.
    GameManger.Instance.globalInfo.APPLICATION_ANTE_MONEY = System.Convert.ToInt64(API.SplitString(stFullCommand, 2, '|'));
  }
  private int GetPlayerIndex(string stID)
  {
    // A linear scan over the seats that returns the first seat whose ID matches, or -1. Every
    // handler that takes an ID stops when it gets -1.
    BadukiInfo clBadukiInfo = GameManger.Instance.badukiInfo;
    for (int i = 0; i < API.MAX_ROOM_PLAYER; i++)
    {
      if(clBadukiInfo.PLAYER[i].ID == stID)
      {
        return i;
      }
    }
    return -1;
  }
  public void BadukiBetting(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }
    // This sets up the betting turn for nPlayerIndex: allowed buttons, pot, call, previous and
    // base amounts. Type 1 marks it as a betting turn, and BadukiChange uses Type 2 for a
    // card-change turn.
    clGame.INFO_TURN_SETTING.Player          = nPlayerIndex;
    clGame.INFO_TURN_SETTING.Button          = API.SplitString(stFullCommand, 3, '|');
    clGame.INFO_TURN_SETTING.TotalMoney      = System.Convert.ToInt64(API.SplitString(stFullCommand, 4, '|'));
    clGame.INFO_TURN_SETTING.CallMoney       = System.Convert.ToInt64(API.SplitString(stFullCommand, 5, '|'));
    clGame.INFO_TURN_SETTING.BeforeMoney     = System.Convert.ToInt64(API.SplitString(stFullCommand, 6, '|'));
    clGame.INFO_TURN_SETTING.BaseMoney       = System.Convert.ToInt64(API.SplitString(stFullCommand, 7, '|'));
    clGame.INFO_TURN_SETTING.Type            = 1;
    clGame.INFO_TURN_SETTING.Enable          = true;
    m_StateCtrl.RenderTurnBetting(nPlayerIndex);
  }
  public void BadukiBettingInfo(string stFullCommand)
  {
      int nPlayerIndex;
      long money1 = 0;
      long money2 = 0;
    nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }

    // Fields 3 to 7 carry the bet kind, the pot total, the call amount and the two parts of the
    // seat's bet.
    clGame.INFO_BETTING[nPlayerIndex].BettingAssortment = System.Convert.ToInt32(API.SplitString(stFullCommand, 3, '|'));

    clGame.INFO_MONEY.TotalMoney = System.Convert.ToInt64(API.SplitString(stFullCommand, 4, '|'));
      clGame.INFO_MONEY.CallMoney = System.Convert.ToInt64(API.SplitString(stFullCommand, 5, '|'));
      money1 = System.Convert.ToInt64(API.SplitString(stFullCommand, 6, '|'));
  	// Field 7 can be empty. It is checked first because Convert.ToInt64 throws FormatException on
  	// an empty string, and an empty field leaves money2 at 0.
  	System.String extra_money = API.SplitString(stFullCommand, 7, '|');
      if(extra_money != System.String.Empty)
      {
    	money2 = System.Convert.ToInt64(extra_money);
      }
      // The seat's shown bet is the sum of both parts. For example, 500 in field 6 and 200 in
      // field 7 show "700". BadukiMoney later uses this sum as its base.
      clGame.INFO_BETTING[nPlayerIndex].BettingMoney = money1 + money2;

    clGame.INFO_BETTING[nPlayerIndex].Enable       = true;

    clGame.LAST_BETTING_PLAYER = nPlayerIndex;

    m_Players[nPlayerIndex].bettingMoney_all.SetActive(true);
    m_Players[nPlayerIndex].bet_money.text = clGame.INFO_BETTING[nPlayerIndex].BettingMoney.ToString();
    m_Players[nPlayerIndex].bet_box.GetComponent<TweenColor>().enabled = true;

  	int assor = clGame.INFO_BETTING[nPlayerIndex].BettingAssortment;
    // Half, ddadang and quarter bets each add one to nTotalRace. BadukiBettingStart resets that
    // count at the start of each betting round.
    if(assor == API.RACEBUTTON_HALF
       || assor == API.RACEBUTTON_DDADANG
       || assor == API.RACEBUTTON_QUARTER)
    {
      clGame.BOARD_INFO.nTotalRace++;
    }
    	// Only a half bet sets m_bDieShow. InitGame is the only place here that clears it.
    	if(assor == API.RACEBUTTON_HALF)
    	{
    		clGame.m_bDieShow = true;
    	}
    // Clearing the current turn player ends the turn highlight until the next BadukiBetting or
    // BadukiChange. The turn countdown sound is stopped below.
    clGame.INFO_TURN.Player = -1;
    m_StateCtrl.RenderUserBetting(nPlayerIndex);
    m_StateCtrl.RenderPanMoney();
    AudioManager.Instance.StopCounting();
  }

  public void BadukiBettingStart(string stFullCommand)
  {
		BadukiInfo clBadukiInfo = GameManger.Instance.badukiInfo;
    // Starts a betting round: it sets the turn number, hides the change-turn image, clears the
    // half count and the race count, and turns Player_Betting on. BadukiChangeStart turns
    // Player_Betting off again.
    clBadukiInfo.INFO_RACE.Turn = System.Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
    clBadukiInfo.INFO_RACE.ShowTurnImage = false;
    clBadukiInfo.Player_HalfCount = 0;
    clBadukiInfo.Player_Betting = true;

  	clBadukiInfo.BOARD_INFO.nTotalRace = 0;

    m_StateCtrl.RenderTurnImage();
  }
  public void BadukiBoss(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }
    // Fields 4 and 5 are parsed before any check, so both must be numeric. Field 3 is used only as
    // the shown bet text.
    int money_check = System.Convert.ToInt32(API.SplitString(stFullCommand, 4, '|'));
    int pot_num = System.Convert.ToInt32(API.SplitString(stFullCommand, 5, '|'));

      // The warning box is reset to full alpha and its TweenAlpha is restarted, so each warning
      // fades from the start again. Its AudioSource plays every time.
      if(money_check == 1)
      {
      m_warningText.text = "Warning" + pot_num.ToString();
      m_WarningBox.SetActive(true);
      m_WarningBox.GetComponent<UIWidget>().alpha = 1.0f;
			m_WarningBox.GetComponent<TweenAlpha>().enabled = true;
      m_WarningBox.audio.Play();
    }

    m_Players[nPlayerIndex].bet_box.color = Color.red;
    m_Players[nPlayerIndex].bettingMoney_all.SetActive(true);
    m_Players[nPlayerIndex].bet_money.text = API.SplitString(stFullCommand, 3, '|');
    // Storing the boss seat is what BadukiChange and the next InitGame compare against.
    clGame.INFO_RACE.Boss             = nPlayerIndex;
    m_StateCtrl.RenderBoss(nPlayerIndex);
  }

	private void WarningBoxClose()
	{
		m_WarningBox.SetActive(false);
	}

  public void BadukiGrade(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }
    // Sets one seat's result grade text and value. Clearing Enable on its betting info stops that
    // seat's bet being counted as active.
    clGame.PLAYER[nPlayerIndex].CardGradeString       = API.SplitString(stFullCommand, 3, '|');
    clGame.PLAYER[nPlayerIndex].CardGrade         = System.Convert.ToInt64(API.SplitString(stFullCommand, 4, '|'));
    // RenderResultGrade then draws the result for that seat only.
    clGame.INFO_BETTING[nPlayerIndex].Enable = false;
    m_StateCtrl.RenderResultGrade(nPlayerIndex);
  }
  
  public void BadukiCardGrade(string stFullCommand)
  {
    // Field 2 sets the turn and fields 3 and 4 set seat 0's own grade. The per-seat data follows
    // from field 5 onward.
    clGame.INFO_RACE.Turn = System.Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
  	clGame.PLAYER[0].CardGradeString       = API.SplitString(stFullCommand, 3, '|');
    clGame.PLAYER[0].CardGrade         = System.Convert.ToInt64(API.SplitString(stFullCommand, 4, '|'));

    int nPlayerIndex;
    String stID, stCardNum;
    // Up to five blocks of seven fields. Block i has the ID at 5+7i, the grade text at 6+7i and
    // the cards from 8+7i on, and the field at 7+7i is not read. For example, block 1 reads the ID
    // at 12, the text at 13 and the cards from 15. An empty ID skips the block.
    for (int i = 0; i < 5; i++)
    {
    	stID = API.SplitString(stFullCommand, 5 + (i * 7), '|');
  	  if(stID != System.String.Empty)
      {
    	stCardNum = API.SplitString(stFullCommand, 6 + (i * 7), '|');
      nPlayerIndex = GetPlayerIndex(stID);
      if(nPlayerIndex < 0)
      {
        continue;
      }

      	// Any listed ID that maps to a seat other than 0 sets the global robot flag. Nothing here
      	// sets it back to false.
      	if(nPlayerIndex > 0) GameManger.Instance.globalInfo.APPLICATION_m_IsRobot = true;

       	if(stCardNum != System.String.Empty)
       	{
            clGame.PLAYER[nPlayerIndex].CardGradeString = stCardNum;
       	}

      String stTempCardNum = System.String.Empty;
      int nTempCardNum = -1;

      // Cards are read until an empty field or MAX_PLAYER_CARD slots. A value outside 0 to
      // NUMBER_OF_CARD-1 leaves that slot's previous Index unchanged.
      for(int j = 0; j < API.MAX_PLAYER_CARD; j++)
      {
        stTempCardNum = API.SplitString(stFullCommand, 8 + (i * 7) + j, '|');
        if(stTempCardNum == System.String.Empty)
        {
          break;
        }

        nTempCardNum = System.Convert.ToInt32(stTempCardNum);
        if(nTempCardNum >= 0 && nTempCardNum < API.NUMBER_OF_CARD)
        {
          clGame.PLAYER[nPlayerIndex].Card[j].Index = nTempCardNum;
        }
      }
      }
    }
    m_StateCtrl.RenderCardGrade(false);
  }
  public void BadukiChat(string stFullCommand)
  {

    String stColor = API.SplitString(stFullCommand, 2, '|');
    String stTempChatMsg = API.SplitString(stFullCommand, 3, '|');
  	String stFontSize = API.SplitString(stFullCommand, 4, '|');
    // The font size is converted only when the field is present, because Convert.ToInt32 would
    // throw on an empty field.
    if(stFontSize != System.String.Empty)
    {
      int nFontSize = System.Convert.ToInt32(stFontSize);
      AppendChat(stColor, stTempChatMsg, nFontSize);
  	}
  	else
  	{
      AppendChat(stColor, stTempChatMsg);
  	}
  }

  public void BadukiEmoticon(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }
    String stMessage = API.SplitString(stFullCommand, 3, '|');

    m_Players[nPlayerIndex].emoticonSprite.GetComponent<UISprite>().spriteName = stMessage;
    m_Players[nPlayerIndex].emoticonSprite.SetActive(true);

     m_Players[nPlayerIndex].emoticonSprite.GetComponent<UISprite>().alpha = 1.0f;
    m_Players[nPlayerIndex].emoticonSprite.GetComponent<TweenAlpha>().enabled = true;

    // Any emoticon name that is not empty also calls OnBtn_ConX on the button controller.
    if(stMessage != String.Empty)
    {
      m_ButtonCtrl.OnBtn_ConX();
    }

  }

  public void BadukiChangeStart(string stFullCommand)
  {
    clGame.INFO_RACE.Turn            = System.Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
    clGame.INFO_RACE.ShowTurnImage   = true;
    clGame.Player_Betting            = false;
    // Resets every seat's change state. ChangeCardCount -1 and Changed false mean a seat has not
    // reported a change this round, until BadukiChangeInfo fills them in.
    for(int i = 0; i < API.MAX_ROOM_PLAYER; ++i)
    {
      clGame.INFO_BETTING[i].Enable    = false;
      clGame.PLAYER[i].ChangeCardCount = -1;
      clGame.PLAYER[i].Changed = false;
    }
    clGame.m_bPassedPlayerExist = false;
    m_StateCtrl.RenderTurnImage();
  }
  
  public void BadukiChangeInfo(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if (nPlayerIndex < 0 || nPlayerIndex >= API.MAX_ROOM_PLAYER) return;
    int nChangeCount = System.Convert.ToInt32(API.SplitString(stFullCommand, 3, '|'));
    clGame.PLAYER[nPlayerIndex].ChangeCardCount = nChangeCount;
    clGame.PLAYER[nPlayerIndex].Changed = true;
    clGame.PLAYER[nPlayerIndex].ChangeHistory.Add(nChangeCount);
    // A count of 0 means the seat kept all its cards, and this marks that some seat passed.
    // BadukiChangeStart clears the flag, and so does BadukiChange when it is the boss seat's turn.
    if(nChangeCount == 0) clGame.m_bPassedPlayerExist = true;
    AudioManager.Instance.StopCounting();
    // The sound name is built from the count, so a change of 2 cards asks AudioManager for the
    // clip named "SOUND_" followed by API.IntToStr(2).
    if (clGame.PLAYER[nPlayerIndex].ChangeCardCount >= 0) AudioManager.Instance.PlaySound("SOUND_" + API.IntToStr(clGame.PLAYER[nPlayerIndex].ChangeCardCount));
    m_StateCtrl.RenderChangeHistory();
  }
  
  public void BadukiCardChange(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if (nPlayerIndex < 0 || nPlayerIndex >= API.MAX_ROOM_PLAYER) return;

    int nCardIndex = System.Convert.ToInt32(API.SplitString(stFullCommand, 3, '|'));
    int nCard      = System.Convert.ToInt32(API.SplitString(stFullCommand, 4, '|'));

    int nDisplayCard;

  	// For seat 0 the discarded card shows its real Index, its selection is cleared, and the
  	// ChangeCard button sprite shows the new card. Other seats throw -1, so their discarded card
  	// value is not shown.
  	if(nPlayerIndex == 0)
  	{
    	nDisplayCard = clGame.PLAYER[nPlayerIndex].Card[nCardIndex].Index;
      clGame.PLAYER[nPlayerIndex].Card[nCardIndex].Select = false;

      // Slot 2 of m_receiveCardNum is overwritten here. Button_BetCardChange_Plus then shows this
      // replacement card in seat 0's third card slot.
      m_receiveCardNum[2] = nCard;
			m_ButtonCtrl.ChangeCard.GetComponent<UISprite>().spriteName = "baduki_card_" + m_receiveCardNum[2];
	}
	else
	{	
		nDisplayCard = -1;
	}
    ThrowCard(nPlayerIndex, nCardIndex, nDisplayCard);

	int nSmallCardPos = System.Convert.ToInt32(API.SplitString(stFullCommand, 5, '|'));
    // The new card is dealt into the same card slot with the BADUKI_CARD_THROW_TIME delay. Because
    // the throw was enqueued just before it, the discard plays first.
    DealCard(nPlayerIndex, nCardIndex, nCard, API.BADUKI_CARD_THROW_TIME, nSmallCardPos);
  }
  
  public void BadukiChange(string stFullCommand)
  {
    BadukiInfo clBadukiInfo = GameManger.Instance.badukiInfo;
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));

    // Fields 3 and 4 are read before the seat check. btn_on is updated even when the ID matches no
    // seat and the method returns.
    m_ButtonCtrl.btn_on = System.Convert.ToInt32(API.SplitString(stFullCommand, 3, '|'));
  	int isBoss = System.Convert.ToInt32(API.SplitString(stFullCommand, 4, '|'));

    if (nPlayerIndex < 0 || nPlayerIndex >= API.MAX_ROOM_PLAYER) return;

    clBadukiInfo.INFO_TURN_SETTING.Player     = nPlayerIndex;
    // Type 2 marks a card-change turn, as opposed to BadukiBetting's Type 1.
    clBadukiInfo.INFO_TURN_SETTING.Type       = 2;
    clBadukiInfo.INFO_TURN_SETTING.Enable     = true;
  	// On the boss seat's turn, the pass flag and the boss's Changed state are reset, and btn_boss
  	// follows field 4. On any other seat's turn btn_boss is always 0.
  	if(clBadukiInfo.INFO_RACE.Boss == nPlayerIndex)
  	{
    	clBadukiInfo.m_bPassedPlayerExist = false;
    	clBadukiInfo.PLAYER[nPlayerIndex].Changed = false;
    	if(isBoss > 0)
    	{
            m_ButtonCtrl.btn_boss = 1;
    	}
    	else
    	{
            m_ButtonCtrl.btn_boss = 0;
    	}
	}
	else
	{
        m_ButtonCtrl.btn_boss = 0;
	}

    m_StateCtrl.RenderTurnChange(nPlayerIndex);
  }
  public void BadukiClear(string stFullCommand)
  {
    // The command's fields are not read. It does the same full round reset as Start.
    InitGame();
  }
  public void BadukiExit(string stFullCommand)
  {
    int nPlayerIndex;
  	long nExit;
    BadukiInfo clBadukiInfo = GameManger.Instance.badukiInfo;

    nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    nExit = System.Convert.ToInt64(API.SplitString(stFullCommand, 3, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }
  	// Only the exact value 1 marks the seat as exiting. Any other number clears the flag.
  	if(nExit == 1)
  	  clBadukiInfo.PLAYER[nPlayerIndex].exit = true;
  	else
  	 clBadukiInfo.PLAYER[nPlayerIndex].exit = false;

    m_StateCtrl.RenderExit(nPlayerIndex);
  }
  public void BadukiGameChat(string stFullCommand)
  {
  }
  
  public void BadukiJackpot(string stFullCommand)
  {
    // Field 2 is formatted with "," as the separator for the jackpot label.
    m_pJackpotWnd.text = API.IntToPayStr(System.Convert.ToInt64(API.SplitString(stFullCommand, 2, '|')), ",");
  }
  
  public void BadukiRoomNumber(string stFullCommand)
  {
    GameManger.Instance.globalInfo.APPLICATION_ROOMNO = System.Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
    m_StateCtrl.RenderBackground();
  }
  /// <summary>
  /// Sets a seat's money and shows the change. BaseMoney is that seat's last bet, and the change is
  /// divided by it. If the seat has no bet recorded (0), the change shows without a multiple.
  /// </summary>
  public void BadukiMoney(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }

    // Field 3 is the seat's new total and field 4 the change type. The change label is drawn only
    // for type 1, but the new total is stored for every type.
    long new_money      = System.Convert.ToInt64(API.SplitString(stFullCommand, 3, '|'));    // 돈
    long money_type  = System.Convert.ToInt64(API.SplitString(stFullCommand, 4, '|'));    // 증감 type
    long change_money = 0;
    long BaseMoney    = clGame.INFO_BETTING[nPlayerIndex].BettingMoney;

    m_Players[nPlayerIndex].bettingMoney_all.SetActive(false);
    m_Players[nPlayerIndex].moneyLabel_plus.gameObject.SetActive(true);
    m_Players[nPlayerIndex].moneyLabel_plus.alpha = 1.0f;
    // With any other type the label is still shown and faded, with the text and colour it had
    // before. When the money is unchanged, neither branch runs and the text also stays as before.
    if(money_type == 1)
    {
      if(new_money > clGame.PLAYER[nPlayerIndex].Money )    // 돈 오를때
      {
        change_money = new_money - clGame.PLAYER[nPlayerIndex].Money;
        m_Players[nPlayerIndex].moneyLabel_plus.color = Color.green;
        // A gain shows in green. For example, a stored 1000, a new 1350 and a base of 100 give a
        // change of 350, and 350 / 100 = 3, so the label reads "+350x3". A quotient below 2 shows
        // just "+350".
        if(BaseMoney != 0 && (int)(change_money / BaseMoney) >= 2)
        {
          m_Players[nPlayerIndex].moneyLabel_plus.text = "+" + change_money.ToString() + "x" + ((int)(change_money / BaseMoney)).ToString();
        }
        else
        {
          m_Players[nPlayerIndex].moneyLabel_plus.text = "+" + change_money.ToString();
        }
      }
      else if(new_money != clGame.PLAYER[nPlayerIndex].Money)                               // 돈 감소할때
      {
        change_money = new_money - clGame.PLAYER[nPlayerIndex].Money;
        m_Players[nPlayerIndex].moneyLabel_plus.color = Color.red;
        // A loss shows in red with the base amount as its text, not the size of the loss.
        if(BaseMoney != 0 && (int)(change_money / BaseMoney) >= 2)
        {
          m_Players[nPlayerIndex].moneyLabel_plus.text = BaseMoney.ToString() + "x" + ((int)(change_money / BaseMoney)).ToString();
        }
        else
        {
          m_Players[nPlayerIndex].moneyLabel_plus.text = BaseMoney.ToString();
        }
      }
    }
    // Restarting the TweenAlpha fades the label from the alpha 1 set above.
    m_Players[nPlayerIndex].moneyLabel_plus.GetComponent<TweenAlpha>().enabled = true;
    // The stored money is updated only after the comparisons, which need the old value.
    clGame.PLAYER[nPlayerIndex].Money = new_money;
    m_StateCtrl.RenderUserMoney(nPlayerIndex);
  }

  public void Button_BetCardChange()
  {
    // Shows seat 0's first two cards face up from the values saved during the opening deal, with
    // selection cleared.
    for (int i = 0; i < 2; i++)
    {
      clGame.PLAYER[0].Card[i].Enable = true;
      clGame.PLAYER[0].Card[i].Open   = true;
      clGame.PLAYER[0].Card[i].Index  = m_receiveCardNum[i];
      clGame.PLAYER[0].Card[i].Select = false;
      m_StateCtrl.RenderUserCard(0, i);
    }
  }
  public void Button_BetCardChange_Plus()
  {
    // Shows seat 0's third card from m_receiveCardNum[2]. That slot holds the opening-deal value
    // or the latest replacement from BadukiCardChange.
    clGame.PLAYER[0].Card[2].Enable = true;
    clGame.PLAYER[0].Card[2].Open   = true;
    clGame.PLAYER[0].Card[2].Index  = m_receiveCardNum[2];
    clGame.PLAYER[0].Card[2].Select = false;
    m_StateCtrl.RenderUserCard(0, 2);
  }

public void BadukiNewGame(string stFullCommand)
{
  BadukiInfo clBadukiInfo = GameManger.Instance.badukiInfo;
  int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));

  if (nPlayerIndex < 0)
  {
    return;
	}
	
    // The chip-drawing flag is turned on for the new round. Field 2 names the seat the deal starts
    // from, and an unknown ID deals nothing.
    SetDrawChips(true);

  	int cur;
	
  // Each round deals one card to every enabled seat, going around the table from the starting
  // seat. m_receiveCardNum has three slots, so NUMBER_FIRST_DEAL_CARD must not exceed 3.
  for (int i = 0; i < API.NUMBER_FIRST_DEAL_CARD; i++)
  {
    cur = nPlayerIndex;
    do
    {
      if (clBadukiInfo.PLAYER[cur].Enable)
      {
        // Round i reads field 3+i for every seat. Only seat 0 keeps the value, and the other seats
        // are dealt -1.
        int nCard = System.Convert.ToInt32(API.SplitString(stFullCommand, 3 + i, '|'));
        m_nRemainedCardCnt --;
        if(cur == 0)
        {
          m_receiveCardNum[i] = nCard;
          nCard = 52;
          DealCard(cur, i, nCard, API.BADUKI_CARD_THROW_TIME_0);
        }
        else
        {
            DealCard(cur, i, -1, API.BADUKI_CARD_THROW_TIME_0);
        }
      }
      // The seat index wraps, so with five seats and a start at seat 3 the order is 3, 4, 0, 1, 2,
      // and the loop stops on returning to 3.
      cur = (cur+1)%API.MAX_ROOM_PLAYER;
    }while(cur != nPlayerIndex);
  }

  // Board Info Init
  for (int i = 0; i < API.MAX_ROOM_PLAYER; i++)
  {
    // The playing flags copy seat enablement at deal time. BadukiSetCardDie later clears a seat's
    // flag.
    clBadukiInfo.BOARD_INFO.IsPlaying[i] = clBadukiInfo.PLAYER[i].Enable;
  }

  IncreaseNoAction();
}
  
  public void BadukiOtherInfo(string stFullCommand)
  {
    int nValue = System.Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
    // Rule values from 1 to 4 are kept, and anything else becomes 1, so 0 or 7 both store rule 1.
    if(nValue >= 1 && nValue <= 4)
    {
      GameManger.Instance.globalInfo.APPLICATION_Game_Rule = nValue;
    }
    else
    {
      GameManger.Instance.globalInfo.APPLICATION_Game_Rule = 1;
    }
    m_StateCtrl.RenderBackground();
  }
  
  public void BadukiPrizeJackpot(string stFullCommand)
  {
    clGame.INFO_PRIZE_SETTING.ID        = API.SplitString(stFullCommand, 2, '|');
    clGame.INFO_PRIZE_SETTING.Money   = System.Convert.ToInt64(API.SplitString(stFullCommand, 3, '|'));
    clGame.INFO_PRIZE_SETTING.Enable    = true;
    m_StateCtrl.RenderPrize();
  }
  
  public void BadukiResultChat(string stFullCommand)
  {
    String strColor = API.SplitString(stFullCommand, 2, '|');
    String strChatMsg = API.SplitString(stFullCommand, 3, '|');
    AppendResultChat(strColor, strChatMsg);
  }
  
  public void BadukiResultInfo(string stFullCommand)
  {
    int nWinFlag = System.Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));

    String strCardString = API.SplitString(stFullCommand, 3, '|');
    long i64Money = System.Convert.ToInt64(API.SplitString(stFullCommand, 4, '|'));
    // The product is 1 only for flags 1 and -1, so any other value adds no history. The money
    // field has already been converted above, so a bad money field still throws.
    if(nWinFlag * nWinFlag != 1)
    {
      return;
    }
    AppendMyGameHistory(nWinFlag, strCardString, i64Money);
    return;
  }

  public void BadukiSeatInformation(string stFullCommand)
  {
    // Field 2 is the seat number itself, not an ID, which is why it is range-checked instead of
    // looked up.
    int nPlayerIndex = System.Convert.ToInt32(API.SplitString(stFullCommand, 2, '|'));
    if (nPlayerIndex < 0 || nPlayerIndex >= API.MAX_ROOM_PLAYER) return;
    
    clGame.PLAYER[nPlayerIndex].ID = API.SplitString(stFullCommand, 3, '|');
    clGame.PLAYER[nPlayerIndex].Nick = API.SplitString(stFullCommand, 4, '|');
    clGame.PLAYER[nPlayerIndex].Money = System.Convert.ToInt64(API.SplitString(stFullCommand, 5, '|'));
    clGame.PLAYER[nPlayerIndex].Grade = System.Convert.ToInt32(API.SplitString(stFullCommand, 6, '|'));
    // The raw avatar is brought into the range 1 to AVATAR_CNT. For example, if AVATAR_CNT were
    // 10, a raw 23 gives 23 % 10 + 1 = 4.
    clGame.PLAYER[nPlayerIndex].Avatar = System.Convert.ToInt32(API.SplitString(stFullCommand, 7, '|'))%API.AVATAR_CNT + 1;
    int money_check = System.Convert.ToInt32(API.SplitString(stFullCommand, 8, '|'));

    int i;

    // Compares against every other enabled seat. Each clash moves the avatar on by 8 modulo
    // AVATAR_CNT, but it is not checked again against seats already passed.
    for(i = 0; i < API.MAX_ROOM_PLAYER; ++i)
    {
      if(i != nPlayerIndex && clGame.PLAYER[i].Enable && clGame.PLAYER[i].Avatar == clGame.PLAYER[nPlayerIndex].Avatar)
      {
        clGame.PLAYER[nPlayerIndex].Avatar = (clGame.PLAYER[nPlayerIndex].Avatar + 7 ) % API.AVATAR_CNT + 1;
      }
      else if(money_check == 0)
      {
        // This branch runs for every index that does not clash, including nPlayerIndex itself. So
        // when money_check is 0 the seat's bet, money-change, boss, win and lose widgets are
        // cleared at least once, and repeats have no further effect.
        m_Players[nPlayerIndex].bossImage.SetActive(false);
        m_Players[nPlayerIndex].bankerbox.SetActive(false);
        m_Players[nPlayerIndex].bettingMoney_all.SetActive(false);
        m_Players[nPlayerIndex].bet_money.text = String.Empty;
        m_Players[nPlayerIndex].moneyLabel_plus.gameObject.SetActive(false);
        m_Players[nPlayerIndex].moneyLabel_plus.text = String.Empty;
        AnimationManager.Instance.Play_WinmarkAnimation(nPlayerIndex, false);
        m_Players[nPlayerIndex].winnerSprite.SetActive(false);
        m_Players[nPlayerIndex].loseResult.SetActive(false);
      }
    }

    if(clGame.PLAYER[nPlayerIndex].ID != String.Empty)
    {
  	  // JoinTime is stamped only when a seat changes from disabled to enabled. Repeated seat
  	  // messages for the same occupant keep the first time.
  	  if(!clGame.PLAYER[nPlayerIndex].Enable)
  	    clGame.PLAYER[nPlayerIndex].JoinTime = API.SpeedGetTickCount();
      clGame.PLAYER[nPlayerIndex].Enable = true;
    }
    else
    {
      // An empty ID frees the seat. It is disabled, its change count, exit flag and playing flag
      // are reset, and every card is closed and redrawn.
      clGame.PLAYER[nPlayerIndex].Enable       = false;
      clGame.PLAYER[nPlayerIndex].ChangeCardCount  = -1;

    	clGame.PLAYER[nPlayerIndex].exit = false;
    	clGame.BOARD_INFO.IsPlaying[nPlayerIndex] = false;

      for (i = 0; i < API.MAX_PLAYER_CARD; i++)
      {
        clGame.PLAYER[nPlayerIndex].Card[i].Enable = false;
        clGame.PLAYER[nPlayerIndex].Card[i].Open   = false;
        m_StateCtrl.RenderUserCard(nPlayerIndex, i);
      }
    }
    m_StateCtrl.RenderUserInfo(nPlayerIndex);
    m_StateCtrl.RenderExit(nPlayerIndex); 
  }
  
  public void BadukiSetCard(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }
    int nCardIndex = System.Convert.ToInt32(API.SplitString(stFullCommand, 3, '|'));
    int nCard      = System.Convert.ToInt32(API.SplitString(stFullCommand, 4, '|'));
    int itCurrMoney, itAuto, fiver;
    
    // Fields 5 to 9 carry the current bet, the auto flag, the bet-shown flag with its text, and a
    // multiplier. All of them except field 8 must be numeric.
    int bettingmoneycheck = System.Convert.ToInt32(API.SplitString(stFullCommand, 7, '|'));

    if(bettingmoneycheck == 1)
    {
      m_Players[nPlayerIndex].bet_box.color = Color.red;
      m_Players[nPlayerIndex].bettingMoney_all.SetActive(true);
      m_Players[nPlayerIndex].bet_money.text = API.SplitString(stFullCommand, 8, '|');
    }

    itAuto = System.Convert.ToInt32(API.SplitString(stFullCommand, 6, '|'));
  	if(itAuto == 1)
  	{
    	m_Players[nPlayerIndex].autoSprite.SetActive(true);
  	}

  	fiver = System.Convert.ToInt32(API.SplitString(stFullCommand, 9, '|'));
    // The multiplier label is set only above 1. For example, 3 shows "x3", and 0 or 1 leaves the
    // previous text.
    if(fiver > 1)
    {
	    m_Players[nPlayerIndex].fiverSprite.text = "x" + fiver.ToString();
    }
    // A positive current bet is written after field 8's text, so it replaces that text when both
    // apply.
    itCurrMoney = System.Convert.ToInt32(API.SplitString(stFullCommand, 5, '|'));
    if(itCurrMoney > 0)
    {
      m_Players[nPlayerIndex].bettingMoney_all.SetActive(true);
      m_Players[nPlayerIndex].bet_money.text = itCurrMoney.ToString();
    }

    clGame.PLAYER[nPlayerIndex].Card[nCardIndex].Enable = true;
    clGame.PLAYER[nPlayerIndex].Card[nCardIndex].Open = true;
    clGame.PLAYER[nPlayerIndex].Card[nCardIndex].Index = nCard;
    clGame.PLAYER[nPlayerIndex].Card[nCardIndex].Select = false;

    m_StateCtrl.RenderUserCard(nPlayerIndex, nCardIndex);
  }

  public void BadukiSetCardDie(string stFullCommand)
  {
    int nPlayerIndex = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex < 0)
    {
      return;
    }

    // A folded seat keeps every card slot enabled but closed. Its grade is cleared and dieflag is
    // set, and the seat drops out of IsPlaying.
    for (int i = 0; i < API.MAX_PLAYER_CARD; i++)
    {
      clGame.PLAYER[nPlayerIndex].Card[i].Enable = true;
      clGame.PLAYER[nPlayerIndex].Card[i].Open   = false;
      clGame.PLAYER[nPlayerIndex].Card[i].Select = false;
      m_StateCtrl.RenderUserCard(nPlayerIndex, i);
    }
    clGame.PLAYER[nPlayerIndex].ChangeCardCount  = -1;
    clGame.PLAYER[nPlayerIndex].CardGrade = 0;
    clGame.PLAYER[nPlayerIndex].CardGradeString = System.String.Empty;
    clGame.PLAYER[nPlayerIndex].dieflag = true;
    clGame.BOARD_INFO.IsPlaying[nPlayerIndex] = false;
    m_StateCtrl.RenderCardGrade(false);
  }
  
  public void BadukiShowAllSmallCards(string stFullCommand)
  {
  }
  
  public void BadukiSmallCardSelUpdate(string stFullCommand)
  {
  }
  
  public void BadukiSound(string stFullCommand)
  {
    String stSound = API.SplitString(stFullCommand, 2, '|');
    // "SOUND_COUNT" starts the countdown, which BadukiBettingInfo and BadukiChangeInfo stop. Any
    // other name is played once by name.
    if(stSound == "SOUND_COUNT")
    {
      AudioManager.Instance.StartCounting();
    }
    else
    {
      AudioManager.Instance.PlaySound(stSound);
    }
  }
  
  public void BadukiTotalMoney(string stFullCommand)
  {
    BadukiInfo clBadukiInfo = GameManger.Instance.badukiInfo;

    // This only replaces the pot total. The call amount stays as BadukiBettingInfo last set it.
    clBadukiInfo.INFO_MONEY.TotalMoney = System.Convert.ToInt64(API.SplitString(stFullCommand, 2, '|'));
    m_StateCtrl.RenderPanMoney();
  }
  public void BadukiWinner(string stFullCommand)
  {
    int[] nPlayerIndex = {-1, -1, -1};
  	// The winner count is set to 1 before the ID check, so it changes even when the winner's ID
  	// matches no seat.
  	clGame.Baduki_Winner_Count = 1;
    nPlayerIndex[0] = GetPlayerIndex(API.SplitString(stFullCommand, 2, '|'));
    if(nPlayerIndex[0] < 0)
    {
      return;
    }

    clGame.INFO_WINNER_SETTING[0].Player = nPlayerIndex[0];
    // Only the first winner slot is filled. Fields 3 and 4 are not read, and field 5 gives
    // win_num.
    clGame.INFO_WINNER_SETTING[0].win_num = System.Convert.ToInt32(API.SplitString(stFullCommand, 5, '|'));
    clGame.INFO_WINNER_SETTING[0].Enable  = true;

    m_StateCtrl.RenderWinner();
  }

  public void SetSaveMoney(string stFullCommand)
  {
    String stID = API.SplitString(stFullCommand, 2, '|');

    // Only a message carrying the local player's global ID updates the saved money. Any other ID
    // is ignored.
    if(stID != GameManger.Instance.globalInfo.ID)
    {
      return;
    }
  	long GlobalMoney = System.Convert.ToInt64(API.SplitString(stFullCommand, 3, '|'));
  	GameManger.Instance.globalInfo.APPLICATION_MYINFO_savemoney = GlobalMoney;
  }

  public void BadukiUserWinRate(string stFullCommand)
  {
    String playerID = API.SplitString(stFullCommand, 2, '|');
    int nTotalCount = System.Convert.ToInt32(API.SplitString(stFullCommand, 3, '|'));
    int nWinCount = System.Convert.ToInt32(API.SplitString(stFullCommand, 4, '|'));
    
    // The ID and both counts are parsed first, so non-numeric counts throw before SendUserWinRate
    // is reached.
    SendUserWinRate(playerID, nTotalCount, nWinCount);
  }

}
