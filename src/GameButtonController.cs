/*
 * Drives the local player's betting and card-change buttons, the bet slider and the emoticon box.
 * Button masks go through ShowButton. Each betting handler hides the buttons, clears
 * INFO_TURN.Player, sends a betting command through GameManger, resets the idle counter and starts
 * the matching chip animation. The change handlers send change commands and set the PlayingManager
 * flags b_cardDraw and button_hold_chek, which OnBtnOK reads later to decide what to do. The
 * change panel closes either when OK is pressed or when a ten-second timer scheduled by
 * DetermineEnableChangeBtn fires.
 */
using UnityEngine;

public class GameButtonController : MonoBehaviour {

	public GameObject BettingButtons;

	public GameObject ChangeButtons;
	public UIButton[] buttonChanges;
	public int btn_on; 
	public int btn_boss; 
	public GameObject ChangeCard;
	public GameObject UpCard;
	public PlayingManager PlayingManager;

	// Betting button
	public UIButton[] buttonBettings;
	public UILabel Slide_Betmoney;
	public UISlider SlideControl;

	public GameObject emoticonBox;

	public string conNum;
	//Core Data
	private BadukiInfo clGame = GameManger.Instance.badukiInfo;
    private Color[] colorBettings;

	// Use this for initialization
	void Start () {
        emoticonBox.SetActive(false);
	}
    void Awake()
    {
        colorBettings = new Color[] { 
            new Color(255.0f / 255.0f, 201.0f / 255.0f, 68.0f / 255.0f),
            new Color(255.0f / 255.0f, 229.0f / 255.0f, 57.0f / 255.0f),
            new Color(181.0f / 255.0f, 156.0f / 255.0f, 255.0f / 255.0f),
            new Color(154.0f / 255.0f, 255.0f / 255.0f, 0.0f / 255.0f),
            new Color(255.0f / 255.0f, 130.0f / 255.0f, 70.0f / 255.0f),
            new Color(255.0f / 255.0f, 37.0f / 255.0f, 37.0f / 255.0f),
            new Color(105.0f / 255.0f, 205.0f / 255.0f, 255.0f / 255.0f),
            new Color(205.0f / 255.0f, 103.0f / 255.0f, 193.0f / 255.0f),
            new Color(239.0f / 255.0f, 239.0f / 255.0f, 219.0f / 255.0f)
        };
    }
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// 0 hides both the slider and the amount label, and 1 shows them; any other value leaves them
	/// unchanged.
	/// </summary>
	public void SlideControl_ON(int on){
		// 슬라이드 ON/OF
		// OFF = NONE
		// ON  = MYTURN
		if(on == 0) { // 다른플레이어 차례일시 ON/OF 제어
			SlideControl.gameObject.SetActive(false);
			Slide_Betmoney.gameObject.SetActive(false);
		}
		else if(on == 1) { // 내차례일시
			SlideControl.gameObject.SetActive(true);
			Slide_Betmoney.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Maps the slider's 0..1 position linearly from BaseMoney to BeforeMoney, then rounds
	/// CallMoney down to a multiple of 1000. With BaseMoney 1000, BeforeMoney 10000 and value 0.5,
	/// the result is 5500, which is stored and shown as 5000.
	/// </summary>
	public void SetCurrentBetMoney() {
		if(UIProgressBar.current != null)
		{
			Slide_Betmoney.text = Mathf.RoundToInt(UIProgressBar.current.value * (clGame.INFO_TURN_SETTING.BeforeMoney - clGame.INFO_TURN_SETTING.BaseMoney) + clGame.INFO_TURN_SETTING.BaseMoney) + "";
		}

		// When there is no current slider event, the label's existing text is parsed instead, so
		// it must already hold a number or Convert.ToInt64 throws.
		clGame.INFO_MONEY.CallMoney = System.Convert.ToInt64(Slide_Betmoney.text);
		long lCNT = clGame.INFO_MONEY.CallMoney / 1000;
		clGame.INFO_MONEY.CallMoney = lCNT * 1000;
        Slide_Betmoney.text = clGame.INFO_MONEY.CallMoney.ToString();
	}

	/// <summary>
	/// Switches from betting to the change panel, hiding the slider and the betting buttons first.
	/// </summary>
	public void ShowPassButton() {
		SlideControl_ON(0);
		HideButton();
		BettingButtons.SetActive(false);
		ChangeButtons.SetActive(true);
		DetermineEnableChangeBtn();
	}
	/// <summary>
	/// Each character of stButton is a flag for one button: 'O' enables it and anything else
	/// disables it. Positions past the string's end or past index 5 are always disabled, so "OXO"
	/// enables buttons 0 and 2 only. Null is treated as empty and disables all buttons.
	/// </summary>
	public void ShowButton(string stButton)
	{
		// 버튼 활성/비활성
        if(stButton == null)
            stButton = string.Empty;

		BettingButtons.SetActive(true);
		bool btEnable;
        int i;
        for (i = 0; i < API.MAX_RACE_BUTTON; i++)
        {
            if (i >= stButton.Length)
            {
                btEnable = false;
            }
            else if (i > 5)
            {
                btEnable = false;
            }
            else
            {
                if (stButton[i] == 'O')
                    btEnable = true;
                else
                    btEnable = false;
            }
            buttonBettings[i].enabled = btEnable;
            if (btEnable)
            {
                buttonBettings[i].SetState(UIButtonColor.State.Normal, true);
                // Any enabled button shows the slider; when no button is enabled, the slider keeps
                // its previous state.
                SlideControl_ON(1);
            }
            else
            {
                buttonBettings[i].SetState(UIButtonColor.State.Disabled, true);
            }
        }
    }

    private void DetermineEnableChangeBtn()
    {
        bool bHaveSelectedCard = false;
        for (int itCard = 0; itCard < API.MAX_PLAYER_CARD; itCard++)
        {
            if (clGame.PLAYER[0].Card[itCard].Select == true)
            {
                bHaveSelectedCard = true;
                break;
            }
        }
        // Acts only while seat 0 has not changed cards yet and the turn setting names seat 0;
        // otherwise the panel is left untouched.
        if (clGame.PLAYER[0].Changed == false && clGame.INFO_TURN_SETTING.Player == 0)
        {
            // The preview sprites come from the first two entries of
            // PlayingManager.m_receiveCardNum.
            ChangeCard.GetComponent<UISprite>().spriteName = "baduki_card_" + this.PlayingManager.m_receiveCardNum[0];
            UpCard.GetComponent<UISprite>().spriteName = "baduki_card_" + this.PlayingManager.m_receiveCardNum[1];

            // With btn_on 0, buttons 0 and 1 are offered, button 3 is added only when btn_boss is
            // 1, and button 2 is hidden. With btn_on 1 there is no choice: the change starts at
            // once and only button 2 remains.
            if (btn_on == 0)
            {
                this.PlayingManager.button_hold_chek = false;
                buttonChanges[0].gameObject.SetActive(true);
                buttonChanges[1].gameObject.SetActive(true);
                buttonChanges[2].gameObject.SetActive(false);

                if (btn_boss == 1)
                {
                    buttonChanges[3].gameObject.SetActive(true);
                }
                else
                {
                    buttonChanges[3].gameObject.SetActive(false);
                }
                // Every call on this path schedules another HidePassButton. CardClick comes here
                // on each toggle, so several timers can be pending until OnBtnOK cancels them.
                Invoke("HidePassButton", 10.0f);
            }
            else if (btn_on == 1)
            {
                this.PlayingManager.Button_BetCardChange();
                this.PlayingManager.b_cardDraw = false;
                this.PlayingManager.button_hold_chek = true;
                buttonChanges[0].gameObject.SetActive(false);
                buttonChanges[1].gameObject.SetActive(false);
                buttonChanges[2].gameObject.SetActive(true);
                buttonChanges[3].gameObject.SetActive(false);
            }
            buttonChanges[0].enabled = true;
            buttonChanges[0].SetState(UIButtonColor.State.Normal, true);
        }
	}

	public void HideButton()
	{
		BettingButtons.SetActive(false);
	}

	/// <summary>
	/// Closes the change panel and clears the pass-button flag; it runs from the timer or from
	/// OnBtnOK.
	/// </summary>
	private void HidePassButton()
	{
		ChangeButtons.SetActive(false);
        clGame.m_bShowPassButtons = false; // 바둑이패 보여주는 기간 아님...
	}

	public void OnBtnCall()
	{ // 콜
		HideButton();
		// -1 means no seat holds the turn locally until the server answers.
		clGame.INFO_TURN.Player = -1;
        // Call is the only betting command that sends the player ID and amount; the other handlers
        // send empty strings.
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_BETTING), API.IntToStr(API.RACEBUTTON_CALL), clGame.PLAYER[0].ID, API.IntToStr(clGame.INFO_MONEY.CallMoney), string.Empty, string.Empty, string.Empty, string.Empty);
		clGame.ResetNoAction();
        clGame.AddChips(0, clGame.INFO_MONEY.CallMoney);
		SlideControl_ON(0);
	}
	public void OnBtnDie()
	{ // 다이
		HideButton();
		clGame.INFO_TURN.Player = -1; 
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_BETTING), API.IntToStr(API.RACEBUTTON_DIE), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
	}
	public void OnBtnBbing()
	{ // 삥
		HideButton();
		clGame.INFO_TURN.Player = -1;
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_BETTING), API.IntToStr(API.RACEBUTTON_BBING), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
        clGame.AddChips(0, clGame.INFO_MONEY.BaseMoney);
	}
	public void OnBtnCheck()
	{ // 체크
		HideButton();
		clGame.INFO_TURN.Player = -1;
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_BETTING), API.IntToStr(API.RACEBUTTON_CHECK), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
	}
	public void OnBtnDdadang()
	{ // 따당
		HideButton();
		clGame.INFO_TURN.Player = -1;
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_BETTING), API.IntToStr(API.RACEBUTTON_DDADANG), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
        // The animated amount is CallMoney plus BeforeMoney; the server receives only the button
        // code.
        clGame.AddChips(0, clGame.INFO_MONEY.CallMoney + clGame.INFO_MONEY.BeforeMoney);
		// m_nRace has four entries, so INFO_RACE.Turn must be 0..3 here and in the half and
		// quarter handlers.
		clGame.m_nRace[clGame.INFO_RACE.Turn] ++;
	}
	public void OnBtnHalf()
	{ // 하프
		HideButton();
		clGame.INFO_TURN.Player = -1;
		clGame.Player_HalfCount ++;
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_BETTING), API.IntToStr(API.RACEBUTTON_HALF), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
        // With CallMoney 2000 and TotalMoney 10000, 6000 is animated; integer division drops any
        // remainder.
        clGame.AddChips(0, (clGame.INFO_MONEY.CallMoney + clGame.INFO_MONEY.TotalMoney) / 2);
		clGame.m_nRace[clGame.INFO_RACE.Turn] ++;
	}
	public void OnBtnQuarter()
	{ // 쿼터
		HideButton();
		clGame.INFO_TURN.Player = -1;
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_BETTING), API.IntToStr(API.RACEBUTTON_QUARTER), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
        // Uses the same base as half, divided by four: 2000 and 10000 give 3000.
        clGame.AddChips(0, (clGame.INFO_MONEY.CallMoney + clGame.INFO_MONEY.TotalMoney) / 4);
		clGame.m_nRace[clGame.INFO_RACE.Turn] ++;
	}

	/// <summary>
	/// Marks seat 0 as changed, which stops DetermineEnableChangeBtn from acting again. It also
	/// sets b_cardDraw, so OnBtnOK will later call Button_BetCardChange_Plus.
	/// </summary>
	public void OnBtnChange()
	{
        this.PlayingManager.b_cardDraw = true;
		int i;
		int[] nChange = new int[API.MAX_PLAYER_CARD];
		clGame.INFO_TURN.Player = -1;

		clGame.PLAYER[0].Changed = true;
		
		// 버림패 기록
        for (i = 0; i < API.MAX_PLAYER_CARD; i++)
        {
            if (clGame.PLAYER[0].Card[i].Select == true)
                nChange[i] = 1;
            else
                nChange[i] = 0;
        }
        this.PlayingManager.Button_BetCardChange();
        // The third argument picks the change kind: 1 here, 0 for pass and 2 for the three-card
        // option.
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_CHANGE), "0", "0", "1", "0", string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
		buttonChanges[0].gameObject.SetActive(false);
		buttonChanges[1].gameObject.SetActive(false);
		buttonChanges[3].gameObject.SetActive(false);
		buttonChanges[2].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Same steps as OnBtnChange but clears b_cardDraw, so OnBtnOK skips Button_BetCardChange_Plus.
	/// </summary>
	public void OnBtnPass()
	{
        this.PlayingManager.b_cardDraw = false;
        clGame.INFO_TURN.Player = -1;
		
		clGame.PLAYER[0].Changed = true;
		
        this.PlayingManager.Button_BetCardChange();
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_CHANGE), "0", "0", "0", "0", string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
		buttonChanges[0].gameObject.SetActive(false);
		buttonChanges[1].gameObject.SetActive(false);
		buttonChanges[3].gameObject.SetActive(false);
		buttonChanges[2].gameObject.SetActive(true);
	}

    /// <summary>
    /// Like OnBtnPass, but sends change kind 2.
    /// </summary>
    public void OnBtn3Card()
    {
        this.PlayingManager.b_cardDraw = false;
        clGame.INFO_TURN.Player = -1;
		
		clGame.PLAYER[0].Changed = true;
		
        this.PlayingManager.Button_BetCardChange();
        GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_CHANGE), "0", "0", "2", "0", string.Empty, string.Empty, string.Empty);
        clGame.ResetNoAction();
		buttonChanges[0].gameObject.SetActive(false);
		buttonChanges[1].gameObject.SetActive(false);
		buttonChanges[3].gameObject.SetActive(false);
		buttonChanges[2].gameObject.SetActive(true);
    }

    /// <summary>
    /// Calls Button_BetCardChange_Plus when a change was chosen, and sends a kind-0 change command
    /// when the btn_on 1 path set button_hold_chek. The pending timers are cancelled before hiding,
    /// so none can fire later.
    /// </summary>
    public void OnBtnOK()
    {
        {
            if(this.PlayingManager.b_cardDraw)
                this.PlayingManager.Button_BetCardChange_Plus();
            if(this.PlayingManager.button_hold_chek)
            {    
                GameManger.Instance.SendToServer("Command", API.IntToStr(API.BADUKI_COMMAND_CHANGE), "0", "0", "0", "0", string.Empty, string.Empty, string.Empty);
                clGame.ResetNoAction();
            }
        }
        CancelInvoke("HidePassButton");
        HidePassButton();
    }

    public void OnBtn_Con()
    {
        emoticonBox.SetActive(true);
        return;
    }

    /// <summary>
    /// The clicked sprite's name is itself sent as the emoticon identifier.
    /// </summary>
    public void SpriteConClick(GameObject con)
    {
        conNum = con.GetComponent<UISprite>().spriteName;
        GameManger.Instance.SendToServer("Emoticon", conNum, "0", "0", "0", "0", string.Empty, string.Empty, string.Empty);

    }
    public void OnBtn_ConX()
    {
        emoticonBox.SetActive(false);
        return;
    }
	
	/* 카드클릭 - 버리기패 체크 */
	public void CardClick(int itCardIndex)
	{
        // Clicks on cards whose Enable is false are ignored entirely, with no sound.
        if (clGame.PLAYER[0].Card[itCardIndex].Enable == false)
		    return;
		
        // After toggling, DetermineEnableChangeBtn runs again to refresh the panel, which can
        // schedule another hide timer.
        clGame.PLAYER[0].Card[itCardIndex].Select = !clGame.PLAYER[0].Card[itCardIndex].Select;
        DetermineEnableChangeBtn();
        AudioManager.Instance.PlaySound("SOUND_CARDCLICK");
	}
}
