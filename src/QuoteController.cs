/*
 * Pops up a single text label with a width tween, closing instead when given empty text, and hides
 * the listed widgets while it animates; PlayEnd_MessageBoxTween then restores them or turns the
 * object off.
 */
using UnityEngine;

public class QuoteController : MonoBehaviour
{
    public UILabel m_label;
    public TweenWidth m_tweenInst;
    public GameObject[] m_hiddenWidgets;
    bool m_diplay_status = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void DisplayMessageBox(bool viewFlag, string txt_msg = "")
    {
        // 메세지 내용이 없으면 보여주지 않는다.
        if (txt_msg.Length == 0)
            viewFlag = false;

        // Same-state calls stop here, before the label or tween are touched.
        if (m_diplay_status == viewFlag) {
            return;
        }
        m_diplay_status = viewFlag;
        gameObject.SetActive(true);

        for (int idx = 0; idx < m_hiddenWidgets.Length; ++idx)
        {
            if (m_hiddenWidgets[idx])
                m_hiddenWidgets[idx].SetActive(false);
        }

        m_label.text = txt_msg;

        m_tweenInst.Play(viewFlag);
    }
    
    public void PlayEnd_MessageBoxTween()
    {
        for (int idx = 0; idx < m_hiddenWidgets.Length; ++idx)
        {
            if (m_hiddenWidgets[idx])
                m_hiddenWidgets[idx].SetActive(m_diplay_status);
        }

        // Only after a close does the object go inactive; after an open it stays on.
        if (!m_diplay_status)
        {
            gameObject.SetActive(false);
        }
    }
}
