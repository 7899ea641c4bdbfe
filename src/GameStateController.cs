/*
 * Pushes the shared game state in GameManger.Instance.badukiInfo and globalInfo onto the UI: seats
 * through PlayingManager's PlayerController objects, cards through AnimationManager's card array,
 * plus this component's own turn, rule and title widgets. Several methods consume a one-shot
 * setting record: they return unless its Enable flag is set, clear the flag, then copy the setting
 * into the live record and stamp it with API.SpeedGetTickCount. The turn methods then refresh the
 * turn display, and the betting one also refreshes the pot. Update runs the local turn countdown
 * every frame, and that countdown presses call or pass itself when the time runs out. Seat 0 is
 * the local player throughout.
 */
using UnityEngine;

public class GameStateController : MonoBehaviour {

    /// <summary>
    /// Game state read once, when the component is created. RenderPrize, RenderBoss, RenderExit,
    /// RenderUserInfo and RenderUserMoney read it through this field; the other methods read
    /// GameManger.Instance.badukiInfo directly.
    /// </summary>
    private BadukiInfo clGame = GameManger.Instance.badukiInfo;

    /// <summary>
    /// Small turn markers indexed by turn number. RenderTurnImage clears indexes 0 to 3, so the
    /// array must hold at least four entries or that loop throws.
    /// </summary>
    public GameObject[] m_smallTurn;
    /// <summary>
    /// Large centred turn banner. RenderTurnImage builds its sprite name from the current turn
    /// number.
    /// </summary>
    public UISprite m_largeTurn;

    /// <summary>
    /// Room-rule badge. RenderBackground hides it when the rule value is 1 or less.
    /// </summary>
    public UISprite m_ruleSprite;

    public UILabel m_roomTitle;

    public UILabel m_lblChatting;

    public System.Collections.Generic.List<string> m_listChatString;
    public UILabel m_lblHistory;

    // Use this for initialization
    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
        // Runs every frame so the local countdown sprite changes on the second and the timeout
        // action fires without delay.
        RenderTimeCount();
    }

    /// <summary>
    /// Applies a pending prize once: the cleared Enable flag makes later calls do nothing until the
    /// setting is raised again. The start tick is taken at the moment the prize is applied.
    /// </summary>
    public void RenderPrize()
    {
        if (false == clGame.INFO_PRIZE_SETTING.Enable)
        {
            return;
        }
        clGame.INFO_PRIZE_SETTING.Enable = false;
        clGame.INFO_PRIZE.PrizeStartTime = API.SpeedGetTickCount();
        clGame.INFO_PRIZE.ID = clGame.INFO_PRIZE_SETTING.ID;
        clGame.INFO_PRIZE.Money = clGame.INFO_PRIZE_SETTING.Money;
    }

    /// <summary>
    /// Marks exactly one seat as boss. Because itPlayer == itCount is tested first, a negative
    /// itCount such as -1 never matches, so every seat's boss arrow and banker box are hidden.
    /// Short-circuiting also keeps PLAYER from being indexed with a negative value.
    /// </summary>
    public void RenderBoss(int itCount)
    {
        for (int itPlayer = 0; itPlayer < API.MAX_ROOM_PLAYER; ++itPlayer)
        {
            if( itPlayer == itCount && itCount >= 0 && clGame.PLAYER[itCount].Enable )
            {
                PlayingManager.Instance.m_Players[itCount].bossImage.SetActive(true);
                PlayingManager.Instance.m_Players[itCount].bankerbox.SetActive(true);
            }
            else
            {
                PlayingManager.Instance.m_Players[itPlayer].bossImage.SetActive(false);
                PlayingManager.Instance.m_Players[itPlayer].bankerbox.SetActive(false);
            }

        }
    }

    /// <summary>
    /// The exit marker shows only when the seat is occupied and its exit flag is set; any other
    /// combination hides it.
    /// </summary>
    public void RenderExit(int itCount)
    {
        if(clGame.PLAYER[itCount].Enable==true && clGame.PLAYER[itCount].exit==true)
        {
            PlayingManager.Instance.m_Players[itCount].exitSprite.SetActive(true);
        }
        else
        {
            PlayingManager.Instance.m_Players[itCount].exitSprite.SetActive(false);
        }
    }

    /// <summary>
    /// For an occupied seat, fills the nickname, avatar sprite ("avatar" plus the avatar number)
    /// and level sprite ("level" plus the level API.GetLevelInt derives from the seat's money). For
    /// an empty seat it blanks the nickname and betting text and hides the widgets. Both paths
    /// finish with RenderUserMoney, so the money box follows the same occupied state.
    /// </summary>
    public void RenderUserInfo( int itCount )
    {
        if (clGame.PLAYER[itCount].Enable)
        {
            PlayingManager.Instance.m_Players[itCount].nickName.text = clGame.PLAYER[itCount].Nick;
            PlayingManager.Instance.m_Players[itCount].avatarSprite.GetComponent<UISprite>().spriteName = "avatar" + API.IntToStr(clGame.PLAYER[itCount].Avatar);
            PlayingManager.Instance.m_Players[itCount].avatarSprite.SetActive(true);
            PlayingManager.Instance.m_Players[itCount].userInfo.SetActive(true);
            PlayingManager.Instance.m_Players[itCount].levelSprite.GetComponent<UISprite>().spriteName = "level" + API.IntToStr(API.GetLevelInt(clGame.PLAYER[itCount].Money));
            PlayingManager.Instance.m_Players[itCount].levelSprite.SetActive(true);
        }
        else
        {
            PlayingManager.Instance.m_Players[itCount].nickName.text = string.Empty;
            PlayingManager.Instance.m_Players[itCount].avatarSprite.SetActive(false);
            PlayingManager.Instance.m_Players[itCount].userInfo.SetActive(false);
            PlayingManager.Instance.m_Players[itCount].levelSprite.SetActive(false);

            PlayingManager.Instance.m_Players[itCount].bettingLabel.text = string.Empty;
        }

        RenderUserMoney(itCount);
    }

    public void RenderUserMoney(int itIndex)
    {
        if (clGame.PLAYER[itIndex].Enable)
        {
            if (clGame.PLAYER[itIndex].Money <= 0)
            {
            }

            // Money is shown as API.IntToHanPayStr text followed by the API.WON suffix, the same
            // format used for the pot and betting labels.
            PlayingManager.Instance.m_Players[itIndex].moneyLabel.text = API.IntToHanPayStr(clGame.PLAYER[itIndex].Money) + API.WON;
            PlayingManager.Instance.m_Players[itIndex].moneyBox.SetActive(true);
        }
        else
        {
            PlayingManager.Instance.m_Players[itIndex].moneyLabel.text = string.Empty;
            PlayingManager.Instance.m_Players[itIndex].moneyBox.SetActive(false);
        }
        
    }

    /// <summary>
    /// Updates the total and call labels from INFO_MONEY and sizes the chip pile from TotalMoney.
    /// Callers must update INFO_MONEY before calling this.
    /// </summary>
    public void RenderPanMoney()
    {
        PlayingManager.Instance.m_lblTotalMoney.text = API.IntToHanPayStr(GameManger.Instance.badukiInfo.INFO_MONEY.TotalMoney) + API.WON;
        PlayingManager.Instance.m_lblCallMoney.text = API.IntToHanPayStr(GameManger.Instance.badukiInfo.INFO_MONEY.CallMoney) + API.WON;

        PlayingManager.Instance.m_ChipGroupInst.EstimateChips(GameManger.Instance.badukiInfo.INFO_MONEY.TotalMoney);
    }

    /// <summary>
    /// Card widgets sit in one flat array with API.MAX_PLAYER_CARD slots per seat, so seat 2, card
    /// 1 is slot 2 * MAX_PLAYER_CARD + 1.
    /// </summary>
    public void RenderUserCard(int itPlayer, int itCardSeat)
    {
        if (GameManger.Instance.badukiInfo.PLAYER[itPlayer].Card[itCardSeat].Enable)
        {
            string nameSprite;

            // The sprite suffix is chosen in priority order. A folded player (dieflag) gets 53
            // whatever the card is. An unopened card or one with a negative Index gets 52.
            // Otherwise the suffix is the card's Index.
            if (GameManger.Instance.badukiInfo.PLAYER[itPlayer].dieflag == true)
            {
                nameSprite = "53";
            }
            else if (!GameManger.Instance.badukiInfo.PLAYER[itPlayer].Card[itCardSeat].Open
                || GameManger.Instance.badukiInfo.PLAYER[itPlayer].Card[itCardSeat].Index < 0)
            {
                nameSprite = "52";
            }
            else
            {
                nameSprite = API.IntToStr(GameManger.Instance.badukiInfo.PLAYER[itPlayer].Card[itCardSeat].Index);
            }
            AnimationManager.Instance.m_Card[itPlayer * API.MAX_PLAYER_CARD + itCardSeat].GetComponent<UISprite>().spriteName = "baduki_card_" + nameSprite;
            
            // 다른 플레이어는 상관 없지만 자신의 카드는 버튼 이미지도 바꿔야 함
            if (itPlayer == 0)
            {
                // A UIButton puts its normalSprite back when its hover or press state changes, so
                // the local seat's card would revert to the old face if only spriteName were set.
                AnimationManager.Instance.m_Card[itPlayer * API.MAX_PLAYER_CARD + itCardSeat].GetComponent<UIButton>().normalSprite = "baduki_card_" + nameSprite;
            }

            AnimationManager.Instance.m_Card[itPlayer * API.MAX_PLAYER_CARD + itCardSeat].SetActive(true);
        }
        else
        {
            // An empty slot is reset to the 52 sprite before it is hidden, so no face from an
            // earlier hand stays assigned to it.
            string nameSprite = "52";
            AnimationManager.Instance.m_Card[itPlayer * API.MAX_PLAYER_CARD + itCardSeat].GetComponent<UISprite>().spriteName = "baduki_card_" + nameSprite;
            
            // 다른 플레이어는 상관 없지만 자신의 카드는 버튼 이미지도 바꿔야 함
            if (itPlayer == 0)
            {
                AnimationManager.Instance.m_Card[itPlayer * API.MAX_PLAYER_CARD + itCardSeat].GetComponent<UIButton>().normalSprite = "baduki_card_" + nameSprite;
            }


            AnimationManager.Instance.m_Card[itPlayer * API.MAX_PLAYER_CARD + itCardSeat].SetActive(false);
        }
    }

    /// <summary>
    /// From turn 1 on, ShowTurnImage chooses between the small markers and the large banner. For
    /// example, with Turn 2 and ShowTurnImage false, markers 0 to 2 are switched on and the banner
    /// is hidden. With Turn 2 and ShowTurnImage true, markers 0 to 3 are hidden and the banner is
    /// shown. The active-turn sprite is then shown on the INFO_TURN.Player seat only.
    /// </summary>
    public void RenderTurnImage()
    {
        if (false == GameManger.Instance.badukiInfo.INFO_RACE.ShowTurnImage && GameManger.Instance.badukiInfo.INFO_RACE.Turn >= 1)
        {
            // This branch only switches markers on; markers above Turn keep whatever state they
            // had.
            for (int itLarge = 0; itLarge <= GameManger.Instance.badukiInfo.INFO_RACE.Turn; ++itLarge)
                m_smallTurn[itLarge].SetActive(true);
        }
        else
        {
            for (int itLarge = 0; itLarge <= 3; ++itLarge)
                m_smallTurn[itLarge].SetActive(false);
        }

        if (true == GameManger.Instance.badukiInfo.INFO_RACE.ShowTurnImage && GameManger.Instance.badukiInfo.INFO_RACE.Turn >= 1)
        {
            // For Turn 3 this gives "playing_game_day_center_03".
            m_largeTurn.spriteName = "playing_game_day_center_0" + API.IntToStr(GameManger.Instance.badukiInfo.INFO_RACE.Turn);
            m_largeTurn.gameObject.SetActive(true);
        }
        else
        {
            m_largeTurn.gameObject.SetActive(false);
        }

        for (int itPlayer = 0; itPlayer < API.MAX_ROOM_PLAYER; ++itPlayer)
        {
            if (GameManger.Instance.badukiInfo.INFO_TURN.Player == itPlayer)
            {
                PlayingManager.Instance.m_Players[itPlayer].turnSprite.SetActive(true);
            }
            else
            {
                PlayingManager.Instance.m_Players[itPlayer].turnSprite.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Applies a card-change turn from INFO_TURN_SETTING. The flag is cleared before Type is
    /// checked, so a pending setting of another type is used up here without being applied.
    /// RenderTurnImage runs whenever the flag was set.
    /// </summary>
    public void RenderTurnChange(int itPlayer)
    {
        if (false == GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Enable)
        {
            return;
        }
        GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Enable = false;

        if (2 == GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Type)
        {
            GameManger.Instance.badukiInfo.INFO_TURN.TurnStartTime = API.SpeedGetTickCount();
            GameManger.Instance.badukiInfo.INFO_TURN.Player = GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Player;
            GameManger.Instance.badukiInfo.INFO_TURN.Type = GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Type;

            // The acting seat's ChangeCardCount is reset to -1, the same value RenderWinner later
            // gives every seat.
            GameManger.Instance.badukiInfo.PLAYER[GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Player].ChangeCardCount = -1;
            // The local seat gets the my-turn sound and the pass button. Any other seat's turn
            // calls ShowButton with an empty string, as the betting path does.
            if (0 == GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Player)
            {
                AudioManager.Instance.PlaySound(AudioClipListInfo.SOUND_MYTURN);

                //:: 바꿀꺼냐 말꺼냐
                PlayingManager.Instance.ShowPassButton();
            }
            else
            {
                PlayingManager.Instance.ShowButton(string.Empty);
            }
        }
        RenderTurnImage();
    }

    /// <summary>
    /// Applies a betting turn. It shares INFO_TURN_SETTING with RenderTurnChange, and both clear
    /// the flag first, so whichever runs first while the flag is set consumes it. Here only Type 1
    /// is applied, and the turn player comes from the itPlayer argument rather than from the
    /// setting.
    /// </summary>
    public void RenderTurnBetting(int itPlayer)
    {
        if (false == GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Enable)
        {
            return;
        }
        GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Enable = false;

        if (1 == GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Type)
        {
            GameManger.Instance.badukiInfo.INFO_TURN.TurnStartTime = API.SpeedGetTickCount();
            GameManger.Instance.badukiInfo.INFO_TURN.Player = itPlayer;
            GameManger.Instance.badukiInfo.INFO_TURN.Type = GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Type;
            // The pot figures are copied into INFO_MONEY before RenderPanMoney below, which reads
            // them to fill the labels.
            GameManger.Instance.badukiInfo.INFO_MONEY.TotalMoney = GameManger.Instance.badukiInfo.INFO_TURN_SETTING.TotalMoney;
            GameManger.Instance.badukiInfo.INFO_MONEY.CallMoney = GameManger.Instance.badukiInfo.INFO_TURN_SETTING.CallMoney;
            GameManger.Instance.badukiInfo.INFO_MONEY.BeforeMoney = GameManger.Instance.badukiInfo.INFO_TURN_SETTING.BeforeMoney;
            GameManger.Instance.badukiInfo.INFO_MONEY.BaseMoney = GameManger.Instance.badukiInfo.INFO_TURN_SETTING.BaseMoney;

            if (0 == itPlayer)
            {
                AudioManager.Instance.PlaySound(AudioClipListInfo.SOUND_MYTURN);
                PlayingManager.Instance.ShowButton(GameManger.Instance.badukiInfo.INFO_TURN_SETTING.Button);
            }
            else
            {
                PlayingManager.Instance.ShowButton(string.Empty);
            }
            RenderPanMoney();
            RenderTurnImage();
        }
    }

    /// <summary>
    /// Each seat has three history labels. Entries past ChangeHistory.Count are blanked; for
    /// example, with Count 1 label 0 shows the value and labels 1 and 2 are empty. Entries beyond
    /// index 2 are not shown.
    /// </summary>
    public void RenderChangeHistory()
    {
        int itPlayer, itHistory;

        for (itPlayer = 0; itPlayer < API.MAX_ROOM_PLAYER; ++itPlayer)
        {
            for (itHistory = 0; itHistory < 3; ++itHistory)
            {
                if (itHistory < GameManger.Instance.badukiInfo.PLAYER[itPlayer].ChangeHistory.Count)
                {
                    PlayingManager.Instance.m_Players[itPlayer].historyLabel[itHistory].text = API.IntToStr(GameManger.Instance.badukiInfo.PLAYER[itPlayer].ChangeHistory[itHistory]);
                }
                else
                {
                    PlayingManager.Instance.m_Players[itPlayer].historyLabel[itHistory].text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Every seat's eight betting sprites are hidden first. BettingAssortment indexes the
    /// eight-word table, so a value of 3 with 5000 bet produces "콜 " followed by the formatted 5000
    /// and API.WON. Seats that are skipped keep whatever text their label already had.
    /// </summary>
    public void RenderUserBetting(int itPlayer)
    {
        string[] strBettingAssortment = new string[] { "풀", "삥", "체크", "콜", "하프", "다이", "따당", "쿼터"};

        int itIndex;

        for (itIndex = 0; itIndex < API.MAX_ROOM_PLAYER; ++itIndex)
        {
            for (int i = 0; i < 8; ++i)
            {
                PlayingManager.Instance.m_Players[itIndex].bettingSprite[i].SetActive(false);
            }

            if (false == GameManger.Instance.badukiInfo.PLAYER[itIndex].Enable)
            {
                continue;
            }

            // The player whose turn it is, and seats with no betting record, get no new label.
            if (itIndex == GameManger.Instance.badukiInfo.INFO_TURN.Player
                || false == GameManger.Instance.badukiInfo.INFO_BETTING[itIndex].Enable)
            {
                continue;
            }

            int betAssort = GameManger.Instance.badukiInfo.INFO_BETTING[itIndex].BettingAssortment;

            string strBetting = strBettingAssortment[betAssort] + " " +
                                API.IntToHanPayStr(GameManger.Instance.badukiInfo.INFO_BETTING[itIndex].BettingMoney) + API.WON;

            PlayingManager.Instance.m_Players[itIndex].bettingLabel.text = strBetting;
        }
    }

    /// <summary>
    /// Does nothing for an empty seat. Otherwise it hides the local seat's live grade badge through
    /// RenderCardGrade(true), then writes the same CardGradeString into both the win and the lose
    /// label of the seat.
    /// </summary>
    public void RenderResultGrade(int itPlayer)
    {
        if (false == GameManger.Instance.badukiInfo.PLAYER[itPlayer].Enable)
        {
            return;
        }
        RenderCardGrade(true);

        PlayingManager.Instance.m_Players[itPlayer].winGradeLabel.text = GameManger.Instance.badukiInfo.PLAYER[itPlayer].CardGradeString;
        PlayingManager.Instance.m_Players[itPlayer].loseGradeLabel.text = GameManger.Instance.badukiInfo.PLAYER[itPlayer].CardGradeString;
    }

    /// <summary>
    /// Works only on seat 0. The badge is hidden when bClear is true, the seat is empty or its
    /// grade string is empty; otherwise the label is filled and the badge shown.
    /// </summary>
    public void RenderCardGrade(bool bClear = false)
    {
        int itIndex = 0;
        if (bClear || false == GameManger.Instance.badukiInfo.PLAYER[itIndex].Enable
            || GameManger.Instance.badukiInfo.PLAYER[itIndex].CardGradeString == string.Empty)
        {
            PlayingManager.Instance.m_Players[itIndex].cardGradeSprite.SetActive(false);
        }
        else
        {
            PlayingManager.Instance.m_Players[itIndex].cardGardeLabel.text = GameManger.Instance.badukiInfo.PLAYER[itIndex].CardGradeString;
            PlayingManager.Instance.m_Players[itIndex].cardGradeSprite.SetActive(true);
        }
    }

    /// <summary>
    /// INFO_WINNER_SETTING[0].Enable gates all Baduki_Winner_Count entries, and only entry 0's flag
    /// is cleared. Each entry is copied into INFO_WINNER with its own start tick. Chips are sent
    /// only to winner entry 0.
    /// </summary>
    public void RenderWinner()
    {
        if (false == GameManger.Instance.badukiInfo.INFO_WINNER_SETTING[0].Enable)
        {
            return;
        }
        GameManger.Instance.badukiInfo.INFO_WINNER_SETTING[0].Enable = false;

        int itWinner;

        for (itWinner = 0; itWinner < GameManger.Instance.badukiInfo.Baduki_Winner_Count; ++itWinner)
        {
            GameManger.Instance.badukiInfo.INFO_WINNER[itWinner].WinnerStartTime = API.SpeedGetTickCount();
            GameManger.Instance.badukiInfo.INFO_WINNER[itWinner].Player = GameManger.Instance.badukiInfo.INFO_WINNER_SETTING[itWinner].Player;
            GameManger.Instance.badukiInfo.INFO_WINNER[itWinner].Money = GameManger.Instance.badukiInfo.INFO_WINNER_SETTING[itWinner].Money;
            GameManger.Instance.badukiInfo.INFO_WINNER[itWinner].win_num = GameManger.Instance.badukiInfo.INFO_WINNER_SETTING[itWinner].win_num;
        }

        AnimationManager.Instance.SendChips(GameManger.Instance.badukiInfo.INFO_WINNER[0].Player,
                                            GameManger.Instance.badukiInfo.INFO_WINNER[0].Money, true);

        for (int itPlayer = 0; itPlayer < API.MAX_ROOM_PLAYER; ++itPlayer)
        {
            for (int i = 0; i < 8; ++i)
            {
                PlayingManager.Instance.m_Players[itPlayer].bettingSprite[i].SetActive(false);
            }

            // ChangeCardCount is reset for every seat, including empty ones, before the empty-seat
            // and boss checks.
            GameManger.Instance.badukiInfo.PLAYER[itPlayer].ChangeCardCount = -1;

            // The boss seat never gets a win or lose marker, even when it is winner entry 0.
            if (false == GameManger.Instance.badukiInfo.PLAYER[itPlayer].Enable
                || itPlayer == GameManger.Instance.badukiInfo.INFO_RACE.Boss)
            {
                continue;
            }

            // Only the seat of winner entry 0 gets a marker: win_num 1 plays the win-mark
            // animation and shows the winner sprite, and win_num 0 shows the lose result.
            if (itPlayer == GameManger.Instance.badukiInfo.INFO_WINNER[0].Player
                && GameManger.Instance.badukiInfo.INFO_WINNER[0].win_num == 1)
            {
                AnimationManager.Instance.Play_WinmarkAnimation(itPlayer, true);
                PlayingManager.Instance.m_Players[itPlayer].winnerSprite.SetActive(true);
            }
            else if(itPlayer == GameManger.Instance.badukiInfo.INFO_WINNER[0].Player
                && GameManger.Instance.badukiInfo.INFO_WINNER[0].win_num == 0)
            {
                // 패배 표시
                PlayingManager.Instance.m_Players[itPlayer].loseResult.SetActive(true);
        
            }
         
        }

        // These four calls run after the chip and marker updates, in this order.
        GameManger.Instance.badukiInfo.OnHidden1Up();
        GameManger.Instance.badukiInfo.OnHidden2Up();
        GameManger.Instance.badukiInfo.OnHidden3Up();
        GameManger.Instance.badukiInfo.OnHidden4Up();
    }

    public void RenderBackground()
    {
        // The title is built as "[", the entry money with API.WON, "]경기장 [", the room number, "번방]
        // " and then the room title.
        string roomTitle = "[" + API.IntToHanPayStr(GameManger.Instance.globalInfo.APPLICATION_ROOMIN_MONEY) + API.WON + "]경기장 [" + API.IntToStr(GameManger.Instance.globalInfo.APPLICATION_ROOMNO) + "번방] " + GameManger.Instance.globalInfo.APPLICATION_m_strRoomTitle;
        m_roomTitle.text = roomTitle;

        //:: 땡규룰인 경우 출력하지 않음.
        if (GameManger.Instance.globalInfo.APPLICATION_Game_Rule <= 1)
        {
            m_ruleSprite.gameObject.SetActive(false);
        }
        else
        {
            // The sprite suffix is (rule - 1) * 111, so rule 2 uses 111 and rule 3 uses 222.
            m_ruleSprite.spriteName = "playing_roomoption_" + API.IntToStr((GameManger.Instance.globalInfo.APPLICATION_Game_Rule - 1) * 111);
            m_ruleSprite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Times are in milliseconds: the deadline is TurnStartTime plus API.BADUKI_TURN_OVER_TIME.
    /// Only the local seat's countdown is drawn or acted on.
    /// </summary>
    private void RenderTimeCount()
    {
        int turnOverTime = API.BADUKI_TURN_OVER_TIME;
        long finishTime = GameManger.Instance.badukiInfo.INFO_TURN.TurnStartTime + turnOverTime;
        long currentTime = API.SpeedGetTickCount();

        for (int itPlayer = 0; itPlayer < API.MAX_ROOM_PLAYER; ++itPlayer)
        {
            // The local seat's timer is hidden whenever it is another seat's turn; other seats'
            // timers are not touched here.
            if( itPlayer != GameManger.Instance.badukiInfo.INFO_TURN.Player &&
                itPlayer == 0 )
            {
                PlayingManager.Instance.m_Players[itPlayer].timeCntSprite.gameObject.SetActive( false );
            }
        }

        int itWhich = GameManger.Instance.badukiInfo.INFO_TURN.Player;

        if( itWhich != 0 )
            return;

        PlayerController CurPlayer = PlayingManager.Instance.m_Players[itWhich];

        // When the deadline passes, the timer is hidden and the turn is played automatically: call
        // during a betting turn, pass during a change turn, as IsNowChange reports.
        if (currentTime >= finishTime )
        {
            CurPlayer.timeCntSprite.gameObject.SetActive( false );

            //:: 강제종료 가능성이 있는 플레이어만 action을 일으키도록
            if (itWhich == 0)
            {
                GameButtonController ButtonController = PlayingManager.Instance.m_ButtonCtrl;

                if (GameManger.Instance.badukiInfo.IsNowChange() == false)
                {
                    // 배팅 차례이면 call
                    ButtonController.OnBtnCall();
                }
                else
                {
                    // 체인지 차례이면 pass
                    ButtonController.OnBtnPass();
                }
            }
            return;
        }

        // The +1 rounds up, so the display never shows 0. For example, 4500 ms left gives 4 + 1 =
        // 5, and 999 ms gives 1. If the limit were 10000 ms, exactly 10000 ms left would give 11,
        // which fails the range check below, so nothing is drawn until less than the full limit
        // remains.
        int sec = System.Convert.ToInt32( ( finishTime - currentTime ) / 1000 + 1 );

        if (sec > 0 && sec <= turnOverTime / 1000)
        {
            string imgNum = "batting_0";

            // nPrevNo and nPrevSec on PlayingManager cache the last value drawn, so the sprite is
            // reassigned once a second rather than on every frame.
            if (PlayingManager.Instance.nPrevNo != itWhich ||
                PlayingManager.Instance.nPrevSec != sec)
            {
                CurPlayer.timeCntSprite.spriteName = imgNum + API.IntToStr( sec );
                CurPlayer.timeCntSprite.gameObject.SetActive( true );

                PlayingManager.Instance.nPrevNo = itWhich;
                PlayingManager.Instance.nPrevSec = sec;
            }
        }
    }

}
