/*
 * Holds the client-side state of one Baduki table: per-seat players and bets, money, race and turn
 * info, winners, prize displays and a queue of pending card deals. The constructor allocates every
 * array and sub-object up front, so array entries are never null. The button handlers in
 * GameButtonController treat seat 0 as the local player, and the hidden-card methods only touch
 * that seat. The query methods read only state that handlers have already written. AddChips passes
 * chip animation on to AnimationManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BadukiInfo
{ 
    /// <summary>
    /// Filled by the constructor with a fixed list of handler names, one string per entry.
    /// </summary>
    public List<string> handlerNameList;
    public srBadukiTurnSettingInfo INFO_TURN_SETTING; // 턴 정보
    public srBadukiPlayer[] PLAYER; // 플레이어 정보
    public srBadukiMoneyInfo INFO_MONEY; // 머니 정보
    public srBadukiRaceInfo INFO_RACE; // 레이스 정보
    public srBoardInfo BOARD_INFO; // 게임 정보보드
    public srBadukiTurnInfo INFO_TURN; // 플레이어 턴 정보
    public srBadukiPrizeInfo INFO_PRIZE; // 바둑이 상황 표기
    public srBadukiWinnerInfo[] INFO_WINNER;
    public srBadukiBettingInfo[] INFO_BETTING;
    public srBadukiRaceCaption INFO_RACE_CAPTION;
    public srBadukiPrizeSettingInfo INFO_PRIZE_SETTING; // 바둑이 잭팟 상황 표기
    public srBadukiWinnerSettingInfo[] INFO_WINNER_SETTING;
    public Queue<srBadukiCardDealInfo> INFO_CARD_DEAL; // 카드 배분
    public int LAST_BETTING_PLAYER;
    public bool m_bDieShow;
    public int Player_HalfCount;
    public bool Player_Betting;
    public bool m_bPassedPlayerExist;
    public int Baduki_Winner_Count;
    public bool m_bShowPassButtons;
    public bool bBossFirst;
    public bool m_bKeepShadow;
    /// <summary>
    /// Four counters indexed by INFO_RACE.Turn; the raise buttons in GameButtonController increment
    /// the entry for the current turn, so Turn must stay within 0..3.
    /// </summary>
    public int[] m_nRace;
    public int m_nCurTabIndex;
    /// <summary>
    /// Idle counter; every button action in GameButtonController clears it through ResetNoAction.
    /// </summary>
    public int m_nNoActionCount;
    public BadukiInfo()
    {
        INFO_TURN_SETTING = new srBadukiTurnSettingInfo(); // 턴 정보
        PLAYER = new srBadukiPlayer[API.MAX_ROOM_PLAYER]; // 플레이어 정보
        for (int i = 0; i < API.MAX_ROOM_PLAYER; i++)
        {
            PLAYER[i] = new srBadukiPlayer();
        }
        // Exactly three winner slots; INFO_WINNER_SETTING below is sized to match.
        INFO_WINNER = new srBadukiWinnerInfo[3];
        INFO_MONEY = new srBadukiMoneyInfo(); // 머니 정보
        BOARD_INFO = new srBoardInfo(); // 게임 정보보드
        for (int i = 0; i < 3; i++)
        {
            INFO_WINNER[i] = new srBadukiWinnerInfo();
        }
        INFO_BETTING = new srBadukiBettingInfo[API.MAX_ROOM_PLAYER];
        for (int i = 0; i < API.MAX_ROOM_PLAYER; i++)
        {
            INFO_BETTING[i] = new srBadukiBettingInfo();
        }
        INFO_RACE = new srBadukiRaceInfo();
        INFO_TURN = new srBadukiTurnInfo(); // 플레이어 턴 정보
        INFO_PRIZE = new srBadukiPrizeInfo(); // 바둑이 상황 표기

        INFO_WINNER_SETTING = new srBadukiWinnerSettingInfo[3];
        for (int i = 0; i < 3; i++)
        {
            INFO_WINNER_SETTING[i] = new srBadukiWinnerSettingInfo();
        }
        INFO_RACE_CAPTION = new srBadukiRaceCaption();

        INFO_PRIZE_SETTING = new srBadukiPrizeSettingInfo(); // 바둑이 잭팟 상황 표기

        INFO_CARD_DEAL = new Queue<srBadukiCardDealInfo>(); // 카드 배분
        handlerNameList = new List<string> {
            "BadukiAnimation",
            "BadukiAnteMoney",
            "BadukiBetting",
            "BadukiBettingInfo",
            "BadukiBettingStart",
            "BadukiBoss",
            "BadukiCardChange",
            "BadukiCardGrade",
            "BadukiChat",
            "BadukiEmoticon",
            "BadukiChange",
            "BadukiChangeInfo",
            "BadukiChangeStart",
            "BadukiClear",
            "BadukiExit",
            "BadukiGameChat",
            "BadukiGrade",
            "BadukiJackpot",
            "BadukiMoney",
            "BadukiNewGame",
            "BadukiOtherInfo",
            "BadukiPrizeJackpot",
            "BadukiResultChat",
            "BadukiResultInfo",
            "BadukiRoomNumber",
            "BadukiSeatInformation",
            "BadukiSetCard",
            "BadukiSetCardDie",
            "BadukiShowAllSmallCards",
            "BadukiSmallCardSelUpdate",
            "BadukiSound",
            "BadukiTotalMoney",
            "BadukiUserWinRate",
            "BadukiWinner",
            "SetSaveMoney"
        };
        m_nRace = new int[4];
    }
    /// <summary>
    /// The change phase is judged only by INFO_RACE.ShowTurnImage; no other race field is checked.
    /// </summary>
    public bool IsNowChange()
    {
        if (INFO_RACE.ShowTurnImage == true)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Peeks at the head of INFO_CARD_DEAL and never removes it, so calling this does not change
    /// the queue. With the default -1, any pending deal counts. With a seat number, the result is
    /// true only when the head deal targets that seat: if the head is for seat 2, IsNowDeal(2) is
    /// true and IsNowDeal(0) is false. An empty queue always gives false.
    /// </summary>
    public bool IsNowDeal(int itPlayer = -1)
    {
        // DEALING 중인가...
        if (INFO_CARD_DEAL.Count <= 0)
        {
            return false;
        }
        
        srBadukiCardDealInfo stDeal = INFO_CARD_DEAL.Peek();
        if (itPlayer >= 0)
        {
            if (stDeal.Player != itPlayer)
            {
                return false;
            }
        }
        return true; // 현재 딜중...
    }
    /// <summary>
    /// Reveals the local seat's first card. The next three methods do the same for cards 1 to 3, so
    /// Card must hold at least four entries.
    /// </summary>
    public void OnHidden1Up()
    {
        PLAYER[0].Card[0].Hidden = false;
    }
    public void OnHidden2Up()
    {
        PLAYER[0].Card[1].Hidden = false;
    }
    public void OnHidden3Up()
    {
        PLAYER[0].Card[2].Hidden = false;
    }
    public void OnHidden4Up()
    {
        PLAYER[0].Card[3].Hidden = false;
    }
    public void ResetNoAction()
    {
        m_nNoActionCount = 0;
    }
    /// <summary>
    /// Only forwards to AnimationManager with false as the last argument; no money field in this
    /// class changes.
    /// </summary>
    public void AddChips(int nSeat, long n64Money)
    {
        AnimationManager.Instance.SendChips(nSeat, n64Money, false);
    }
}
