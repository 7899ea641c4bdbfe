/*
 * Builds one room row per room table slot under the list view at wake-up and binds row i to room
 * i; Reset redraws every row from the current table.
 */
using UnityEngine;

public class RoomListManager : MonoBehaviour
{
    public Transform m_RoomListView;
    public GameObject m_RoomPrefeb;
    private int m_MaxRoomCount;
    private RoomController[] m_RoomInstList;
	// Use this for initialization
	void Start () 
    {
	
	}

    void Awake()
    {
        m_MaxRoomCount = API.MAX_ROOM_ALL_LIST;
        m_RoomInstList = new RoomController[m_MaxRoomCount];

        GameObject newInst;
        for (int i = 0; i < m_MaxRoomCount; i++)
        {
            newInst = (GameObject)Instantiate(m_RoomPrefeb, m_RoomListView.position, m_RoomListView.rotation);
            // Reparenting keeps the world transform, so the scale is reset to one to keep the
            // prefab's size under the list.
            newInst.transform.parent = m_RoomListView;
            newInst.transform.localScale = Vector3.one;
            m_RoomInstList[i] = newInst.GetComponent<RoomController>();
        }
        Reset();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Reset()
    {
        for (int i = 0; i < m_MaxRoomCount; i++)
        {
            m_RoomInstList[i].UpdateRoomInfo(i);
        }
    }
}
