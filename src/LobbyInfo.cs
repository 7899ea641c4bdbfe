using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 로비 방 정보 구조체
/// </summary>
public class srRoomInfo
{
    public bool Enable;                       // 방 사용여부
    public int No;                          // 방 번호
    public string Title;                    // 방 이름
    public long SeedMoney;                  // 시드 머니
    public int Rule;                        // 게임방법(1:7포커, 2:로우, 3:하이로우)
    public int Grade;                       // 게임등급
    public string[] UserID = new string[API.MAX_ROOM_ALL_LIST];                // 방 오픈자 ID
    public int User;                        // 입장한 사람 수
    public int MaxUser;                     // 최대 인원
    public bool bPasswd;                    // 비밀 번호 존재 유무
    public enRoomState State;               // 방 상태
};

public class srLobbyPlayer
{
    public bool Enable;                     // 사용여부
    public string ID;
    public string Nick;                     // 유저이름
    public long StartMoney;                 // 최초 머니(자신이 방에 들어갈 당시의 보유 캐쉬)
    public long SaveMoney;                  // 이번 주에 저장한 머니
    public long Money;                      // 현재 자신이 보유하고 있는 머니
    public int Room;                        // 방번호(로비에 있으면 -1)
    public int Grade;                       // 계급
    public int Sex;                         // 성별(1:남성)
    public int Avatar;                       // 아바타

    public srLobbyPlayer()
    {
        Avatar = 1;
    }
};

public class LobbyInfo  
{
    public List<string> handlerNameList = new List<string>() {
        "CHNickFailed", "ChargeRequestOK", "ExchargeRequestOK", 
        "GameLetter", 
        "LobbyAlert", "LobbyBaseMoney", "LobbyGameRoom", "LobbyGameRoomPrint", "LobbyInfo", "LobbyJackpot", "LobbyPlayers", 
        "LobbyPrizeJackpot", "LobbyUser", "LobbyUserStart", "LobbyUserPrint", "OpenGameroom", "SendUserWinRate" };
    public bool m_bNickFailed = false;
    public long BASE_MONEY;
    public int m_nSeletedRoomNo = 0;
    /// <summary>
    /// Every slot is filled in the constructor, so entries are never null; unused rooms have Enable
    /// false.
    /// </summary>
    public srRoomInfo[] ROOM = new srRoomInfo[API.MAX_ROOM_ALL_LIST];
    public srLobbyPlayer MINE = new srLobbyPlayer();
    public srLobbyPlayer[] PLAYER = new srLobbyPlayer[API.MAX_LOBBY_PLAYER];

    public int m_iAllEnableUserCont;

    public int LAST_USER_PRINT_COUNT;
    public long LAST_USER_REQUEST_TIME;

    /// <summary>
    /// Pre-allocates all room and player slots so the list screens can index them without null
    /// checks.
    /// </summary>
    public LobbyInfo()
    {
        for (int i = 0; i < API.MAX_ROOM_ALL_LIST; ++i)
        {
            ROOM[i] = new srRoomInfo();
        }

        for(int i = 0; i < API.MAX_LOBBY_PLAYER; ++i)
        {
            PLAYER[i] = new srLobbyPlayer();
        }
    }

    /// <summary>
    /// Returns -1 when the player's money is below the entry minimum for the stake, and 0
    /// otherwise.
    /// </summary>
    public int CheckMoneyLimit(long iBaseMoney, long iMineMoney)
    {
        int LIMIT_COUNT = 5;
        // The two tables pair up by index: stake 200 needs 20000, up to stake 5000 needing 500000.
        int[] TABLE_ARRAY_BASEMONEY = new int[] { 200, 500, 1000, 3000, 5000 };
        int[] TABLE_ARRAY_ENTERMONEY = new int[] { 20000, 50000, 100000, 300000, 500000 };

        int iLimitIndex = LIMIT_COUNT - 1;
        // Picks the highest tier whose stake is not above iBaseMoney. For example, base 1000 with
        // 80000 in hand picks index 2, needs 100000 and returns -1.
        for (; iLimitIndex >= 0; --iLimitIndex)
        {
            if (iBaseMoney >= TABLE_ARRAY_BASEMONEY[iLimitIndex])
            {
                break;
            }
        }

        // A stake below the lowest tier takes the lowest tier.
        if(iLimitIndex < 0 || iLimitIndex > 4)
        {
            Debug.Log("iLimitIndex = " + iLimitIndex + " " + iBaseMoney + " " +  iMineMoney);
            iLimitIndex = 0;
        }

        if(iMineMoney < TABLE_ARRAY_ENTERMONEY[iLimitIndex])
        {
            return -1;
        }

        return 0;
    }
}
