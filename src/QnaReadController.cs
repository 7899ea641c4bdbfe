/*
 * Shows a read-only question popup with a title and body, opened and closed by a width tween while
 * the listed widgets are hidden; PlayEnd_MessageBoxTween settles widgets and object after the
 * tween.
 */
using UnityEngine;

public class QnaReadController : MonoBehaviour
{
    public UILabel m_labelTitle;
    public UILabel m_labelContent;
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
    bool m_diplay_status = false;
    

    public void DisplayPopupContainer(bool viewFlag, string txt_Title, string txt_Content)
    {
        gameObject.SetActive(true);

        // With the state unchanged the labels are not rewritten either, so new text for an already
        // open popup is ignored.
        if (m_diplay_status == viewFlag)
            return;

        m_diplay_status = viewFlag;


        for (int idx = 0; idx < m_hiddenWidgets.Length; ++idx)
        {
            if (m_hiddenWidgets[idx])
                m_hiddenWidgets[idx].SetActive(false);
        }

        // Text is written on close as well as on open.
        m_labelTitle.text = txt_Title;
        m_labelContent.text = txt_Content;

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

}
