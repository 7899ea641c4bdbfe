/*
 * Opens and closes a question-writing popup with a width tween, hiding the listed widgets
 * meanwhile, and empties its title and body labels on each state change; PlayEnd_MessageBoxTween
 * finishes the change after the tween.
 */
using UnityEngine;

public class QnaWriteController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public TweenWidth m_tweenInst;
    public GameObject[] m_hiddenWidgets;
    public UILabel m_lblTitle;
    public UILabel m_lblContents;
    bool m_diplay_status = false;


    private void ResetQna()
    {
        m_lblTitle.text = string.Empty;
        m_lblContents.text = string.Empty;
    }

    public void DisplayPopupContainer(bool viewFlag)
    {
        gameObject.SetActive(true);

        // A repeat call for the current state also skips the clearing below.
        if (m_diplay_status == viewFlag)
            return;

        m_diplay_status = viewFlag;


        for (int idx = 0; idx < m_hiddenWidgets.Length; ++idx)
        {
            if (m_hiddenWidgets[idx])
                m_hiddenWidgets[idx].SetActive(false);
        }

        m_tweenInst.Play(viewFlag);

        // Clearing runs on both open and close, so an opened form starts blank and a closed one
        // keeps no text.
        ResetQna();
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

}
