/*
 * Holds the create-room popup's chosen stake and rule, each set by one button handler per option,
 * and opens or closes the popup with a width tween while the listed widgets stay hidden.
 * PlayEnd_MessageBoxTween, once called after the tween, restores the widgets to the new state and
 * turns the object off after closing.
 */
using UnityEngine;

public class CreateRoomController : MonoBehaviour
{
    public TweenWidth m_tweenInst;
    public UILabel m_TitleLabel;
    public GameObject[] m_hiddenWidgets;
    
    /// <summary>
    /// Stake picked by the OnMoney handlers, from 100000 up to 10000000; Start resets it to the
    /// lowest.
    /// </summary>
    public long m_nRoomMoney;
    /// <summary>
    /// Rule code 1 to 3, set by OnAuto0 to OnAuto2 as handler index plus one.
    /// </summary>
    public int m_nRule;
    bool m_diplay_status = false;

    // Use this for initialization
    void Start()
    {
        m_nRoomMoney = 100000;
        m_nRule = 1;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DisplayPopupContainer(bool viewFlag)
    {
        // Activated before the state check, so even a repeat call leaves the object on.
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

    public void OnAuto0()
    {
        m_nRule = 1;
    }
    public void OnAuto1()
    {
        m_nRule = 2;
    }
    public void OnAuto2()
    {
        m_nRule = 3;
    }

}
