/*
 * Creates one user row per lobby player slot under the list view at wake-up and binds row i to
 * player i; Reset redraws every row, hiding rows for disabled players.
 */
using UnityEngine;

public class UserListManager : MonoBehaviour
{
    public Transform m_UserListView;
    public GameObject m_UserPrefeb;
    private UserListItem[] m_UserInstList;
    private int m_MaxUserCount;
    // Use this for initialization
    void Awake()
    {
        m_MaxUserCount = API.MAX_LOBBY_PLAYER;
        m_UserInstList = new UserListItem[m_MaxUserCount];

        GameObject newInst;
        for (int i = 0; i < m_MaxUserCount; i++)
        {
            newInst = (GameObject)Instantiate(m_UserPrefeb, m_UserListView.position, m_UserListView.rotation);
            // Setting the parent keeps the world transform, so local scale is set back to one
            // afterward.
            newInst.transform.parent = m_UserListView;
            newInst.transform.localScale = Vector3.one;
            m_UserInstList[i] = newInst.GetComponent<UserListItem>();
        }
        Reset();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Reset()
    {
        for (int i = 0; i < m_MaxUserCount; i++)
        {
            // Hidden rows are still reached through the stored array, so a player enabled later
            // reappears.
            m_UserInstList[i].UpdateUserInfo(i);
        }
    }
}
