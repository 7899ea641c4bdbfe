/*
 * Fills one lobby room row from the shared room table: number, stake, rule label, seat icons,
 * head-count sprite and button caption. UpdateRoomInfo binds the row to an index and redraws it;
 * OnClickEnter hands this controller to WaitingManager.
 */
using UnityEngine;

public class RoomController : MonoBehaviour
{
    public UILabel m_RoomTitle;
    public UILabel m_EnterMoney;
    public UILabel m_RoomType;
    public UILabel m_ButtonName;

    public GameObject[] m_Member;
    public GameObject m_people;
    public GameObject m_number;
    /// <summary>
    /// Room index this row shows, -1 until UpdateRoomInfo gets a valid one.
    /// </summary>
    [HideInInspector]
    public int m_RoomNo;
    
    // Use this for initialization. Awake runs at Instantiate, before the list manager fills the row.
	void Awake () {
        m_RoomNo = -1;
        m_people.GetComponent<UISprite>().alpha = 0.1f;
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnClickEnter()
    {
        WaitingManager.Instance.OnClickRoom(gameObject.GetComponent<RoomController>());
    }

    public void UpdateRoomInfo(int nRoomNo)
    {
        // Cleared first, so an out-of-range index leaves the row unbound while its labels keep
        // their old text.
        m_RoomNo = -1;

        if (nRoomNo < 0 || nRoomNo >= API.MAX_ROOM_ALL_LIST)
            return;

        srRoomInfo roomInfo = GameManger.Instance.lobbyInfo.ROOM[nRoomNo];
        m_RoomNo = nRoomNo;

        if (roomInfo.Enable) // 유효한 방번호
        {
            // Shown one-based: index 0 displays 1.
            m_RoomTitle.text = (m_RoomNo + 1).ToString();
            m_EnterMoney.text = string.Format("{0}", API.IntToHanPayStr(roomInfo.SeedMoney));

            // Rules 2, 3 and 4 map to 111, 222 and 333 through (Rule - 1) * 111; any other rule
            // leaves the label empty.
            if (roomInfo.Rule >= 2 && roomInfo.Rule <= 4)
                m_RoomType.text = API.IntToStr((roomInfo.Rule - 1) * 111);
            else
                m_RoomType.text = string.Empty;

            // Assumes m_Member has an icon for each of the MAX_ROOM_PLAYER seats.
            for (int i = 0; i < API.MAX_ROOM_PLAYER; i++)
            {
                UISprite spriteMember = m_Member[i].GetComponent<UISprite>();
                UISprite spriteNumber = m_number.GetComponent<UISprite>();

                // Set on every pass to the same value; for example 3 users gives lobby_num3.
                spriteNumber.spriteName = "lobby_num" + roomInfo.User;
                UISprite spriteCount = m_people.GetComponent<UISprite>();
                // The last pass wins, so the alpha ends at 1.0 whenever there are two or more
                // seats.
                if(i >= 1)
                {
                    spriteCount.alpha = 1.0f;
                }
                else {
                    spriteCount.alpha = 0.2f;
                }

                if (i < roomInfo.User)
                {
                    // Icons alternate by parity of room number plus seat: No 3 gives a woman at
                    // seat 0 and a man at seat 1.
                    if ((roomInfo.No + i) % 2 == 0)
                    {
                        spriteMember.spriteName = "icon_man";
                    }
                    else
                    {
                        spriteMember.spriteName = "icon_woman";
                    }
                    m_Member[i].SetActive(true);
                }
                else
                {
                    m_Member[i].SetActive(false);
                }
            }

            // Any state other than rsCanJoin is shown as FULL.
            if (roomInfo.State == enRoomState.rsCanJoin)
            {
                m_ButtonName.text = "ENTER";
            }
            else
            {
                m_ButtonName.text = "FULL";
            }
        }
        else
        {
            m_RoomTitle.text = string.Empty;
            m_EnterMoney.text = string.Empty;
            m_RoomType.text = string.Empty;

            for (int i = 0; i < API.MAX_ROOM_PLAYER; i++)
            {
                m_Member[i].SetActive(false);
            }

            // Empty rows leave the number and head-count sprites as they were.
            m_ButtonName.text = "MAKE";
        }
    }


}
