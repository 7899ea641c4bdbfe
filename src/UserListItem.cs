/*
 * Fills or hides one lobby user row from the shared player table by index.
 */
using UnityEngine;

public class UserListItem : MonoBehaviour
{
    public UILabel m_lblNick;
    public UILabel m_lblLevel;
    public UILabel m_lblRoomNo;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void UpdateUserInfo(int nUserNo)
    {
        // Out-of-range indexes return without touching the row or its active state.
        if (nUserNo < 0 || nUserNo >= API.MAX_LOBBY_PLAYER)
            return;

        srLobbyPlayer user = GameManger.Instance.lobbyInfo.PLAYER[nUserNo];
        if (user.Enable)
        {
            m_lblNick.text = user.Nick;
            m_lblLevel.text = API.GetLevelString(user.Money);
            // A room below 0 shows the fixed lobby text; otherwise, for example, Room 5 gives
            // IntToStr(5) plus the room suffix.
            m_lblRoomNo.text = (user.Room < 0) ? "대기실" : API.IntToStr(user.Room) + "번방";
            gameObject.SetActive(true);
        }
        else
            gameObject.SetActive(false);
    }
}
