/*
 * Shows a message popup by playing a width tween forward to open and backward to close, keeping
 * the listed widgets hidden while it moves. PlayEnd_MessageBoxTween, once called after the tween,
 * settles the widgets and the object.
 */
using UnityEngine;

public class AlertController : MonoBehaviour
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

        // Repeat calls for the current state return here, so the tween is not restarted.
        if (m_diplay_status == viewFlag) {
            return;
        }
        m_diplay_status = viewFlag;
        // Turned on even when closing, because the reverse tween must run on an active object;
        // PlayEnd_MessageBoxTween turns it off afterward.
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

        if (!m_diplay_status)
        {
            gameObject.SetActive(false);
        }
    }
}
