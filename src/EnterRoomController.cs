/*
 * Holds the enter-room popup's chosen stake, set by seven button handlers from 100000 to 10000000,
 * and opens or closes the popup with a width tween while the listed widgets are hidden.
 * PlayEnd_MessageBoxTween, called after the tween, shows the widgets again or turns the object
 * off.
 */
using UnityEngine;

public class EnterRoomController : MonoBehaviour
{
    public TweenWidth m_tweenInst;
    public GameObject[] m_hiddenWidgets;
    
    public long m_nRoomMoney;
    bool m_diplay_status = false;

    // Use this for initialization
    void Start()
    {
        // Every time the component starts, the choice falls back to the lowest stake.
        m_nRoomMoney = 100000;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DisplayPopupContainer(bool viewFlag)
    {
        // Runs before the state check, so a call that changes nothing still activates the object.
        gameObject.SetActive(true);

        if (m_diplay_status == viewFlag)
            return;

        m_diplay_status = viewFlag;

        for (int idx = 0; idx < m_hiddenWidgets.Length; ++idx)
        {
            if (m_hiddenWidgets[idx])
                m_hiddenWidgets[idx].SetActive(false);
        }

        m_tweenInst.Play(viewFlag);
    }
    public void PlayEnd_MessageBoxTween()
    {
        for (int idx = 0; idx < m_hiddenWidgets.Length; ++idx)
        {
            if (m_hiddenWidgets[idx])
                m_hiddenWidgets[idx].SetActive(m_diplay_status);
        }

        if (!m_diplay_status)
        {
            gameObject.SetActive(false);
        }
    }

    public void OnMoney0()
    {
        m_nRoomMoney = 100000;
    }
    public void OnMoney1()
    {
        m_nRoomMoney = 300000;
    }
    public void OnMoney2()
    {
        m_nRoomMoney = 500000;
    }
    public void OnMoney3()
    {
        m_nRoomMoney = 1000000;
    }
    public void OnMoney4()
    {
        m_nRoomMoney = 3000000;
    }
    public void OnMoney5()
    {
        m_nRoomMoney = 5000000;
    }
    public void OnMoney6()
    {
        m_nRoomMoney = 10000000;
    }

}
