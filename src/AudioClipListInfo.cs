/// <summary>
/// Values are positional, so inserting an entry shifts every later one and any code or asset lookup
/// that depends on the numeric order.
/// </summary>
public enum AudioClipListInfo
{
    SOUND_ENTER,               // 입장
    SOUND_LEAVE,               // 퇴장
    SOUND_LEAVE_RESERVE,       // 퇴장 예약
    SOUND_CLICK,               // 클릭
    SOUND_COIN,                // 코인
    SOUND_COIN2,               // 코인2
    SOUND_COUNT,               // 카운트 (Bet.mp3)
    SOUND_DEAL,                // 카드 딜
    SOUND_DEALTHROW,           // 카드 던지기
    SOUND_DISCONNECT,          // 연결 해제
    SOUND_CARDCLICK,           // 카드 뒤집기
    SOUND_JACKPOT,             // 잭팟
    SOUND_MYTURN,              // 나의 턴
    SOUND_START,               // 게임 시작
    SOUND_WIN,                 // 승리
    /// <summary>
    /// The MAN and WOMAN groups list the same actions in the same order, up to QUARTER.
    /// </summary>
    SOUND_MAN_CALL,            // 콜 (남성)
    SOUND_MAN_CHECK,           // 체크 (남성)
    SOUND_MAN_CHIP,            // 칩 (남성)
    SOUND_MAN_DIE,             // 다이 (남성)
    SOUND_MAN_DOUBLE,          // 따당 (남성)
    SOUND_MAN_RAISE,           // 삥 (남성)
    SOUND_MAN_HALF,            // 하프 (남성)
    SOUND_MAN_QUARTER,         // 쿼터 (남성)
    SOUND_WOMAN_CALL,          // 콜 (여성)
    SOUND_WOMAN_CHECK,         // 체크 (여성)
    SOUND_WOMAN_CHIP,          // 칩 (여성)
    SOUND_WOMAN_DIE,           // 다이 (여성)
    SOUND_WOMAN_DOUBLE,        // 따당 (여성)
    SOUND_WOMAN_RAISE,         // 삥 (여성)
    SOUND_WOMAN_HALF,          // 하프 (여성)
    SOUND_WOMAN_QUARTER,       // 쿼터 (여성)
    SOUND_0,                   // 0
    SOUND_1,                   // 1
    SOUND_2,                   // 2
    SOUND_3,                   // 3
    SOUND_4,                   // 4
    SOUND_MORNING,             // 굿모닝
    SOUND_LUNCH,               // 굿애프터눈
    SOUND_EVENING,             // 굿이브닝
    SOUND_EXIT,                // 굿바이
    /// <summary>
    /// MAN_3QUARTER has no WOMAN counterpart.
    /// </summary>
    SOUND_MAN_3QUARTER,        // 3쿼터 (남성)
    SOUND_PREEVENT,            // 이벤트 Pre Load
    SOUND_SUDEVENT,            // 이벤트 Sudden Win 이펙트 소리
    SOUND_MOUSEOVER,           // 마우스 올릴 때
    SOUND_MOUSECLICK,           // 마우스 선택
    SOUND_CARD_MADE,
    /// <summary>
    /// SOUND_NONE is last, so new clips placed before it push its value up.
    /// </summary>
    SOUND_NONE,

};
