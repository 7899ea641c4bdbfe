/*
 * Shows or hides one popup at a time by routing requests to the matching popup controller,
 * toggling the shared mask layers with it. It records which popup is open so that
 * HiddenPopupContainer can close it without being told the type. The question form's OK handler
 * sends the title and contents to the server, then closes the open popup the same way.
 */
using UnityEngine;

public enum PopupContainerType
{
    None,
    Alert,
    Quote,
    QnaRead,
    QnaWrite,
    EnterRoom,
    CreateRoom
}

public class WaitingPopupController : MonoBehaviour {


    public AlertController      m_AlertInst;
    public QuoteController      m_QuoteInst;
    public QnaReadController    m_QnaReadInst;
    public QnaWriteController   m_QnaWriteInst;
    public CreateRoomController m_CreateRoomInst;
    public EnterRoomController  m_EnterRoomInst;
    public GameObject[] m_MaskLayer;

    /// <summary>
    /// Holds the popup type last shown, or None after a hide; HiddenPopupContainer passes it back
    /// to close that popup.
    /// </summary>
    PopupContainerType currType;

	// Use this for initialization
	void Start () {    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CQuestionWnd_OnOK()
    {
        string strTitle = m_QnaWriteInst.m_lblTitle.text;
        // An empty title returns early and leaves the form open.
        if (strTitle == string.Empty) return;

        string strContents = m_QnaWriteInst.m_lblContents.text;
        // Newlines become spaces, so the sent contents are a single line.
        strContents = strContents.Replace("\n", " ");
        if (strContents == string.Empty) return;

        // Sends the "AddQuestion" request with the title, the contents and six empty strings.
        GameManger.Instance.SendToServer("AddQuestion",
                                            strTitle,
                                            strContents,
                                            string.Empty,
                                            string.Empty,
                                            string.Empty,
                                            string.Empty,
                                            string.Empty,
                                            string.Empty);
        HiddenPopupContainer();
    }

    /// <summary>
    /// param1 is used by Alert, Quote and QnaRead; param2 only by QnaRead. For None, only the mask
    /// layers change.
    /// </summary>
    public void DisplayPopupContainer(PopupContainerType pType, bool viewFlag, string param1 = "", string param2 = "")
    {
        if(viewFlag)
            currType = pType;
        else
            currType = PopupContainerType.None;
        // Every mask layer follows viewFlag, whatever the popup type.
        for (int i = 0; i < m_MaskLayer.Length; i++)
        {
            m_MaskLayer[i].SetActive(viewFlag);
        }

        switch (pType)
        {
            case PopupContainerType.Alert:
                m_AlertInst.DisplayMessageBox(viewFlag, param1);
                break;
            case PopupContainerType.Quote:
                m_QuoteInst.DisplayMessageBox(viewFlag, param1);
                break;
            case PopupContainerType.QnaRead:
                m_QnaReadInst.DisplayPopupContainer(viewFlag, param1, param2);
                break;
            case PopupContainerType.QnaWrite:
                m_QnaWriteInst.DisplayPopupContainer(viewFlag);
                break;
            case PopupContainerType.CreateRoom:
                m_CreateRoomInst.DisplayPopupContainer(viewFlag);
                break;
            case PopupContainerType.EnterRoom:
                m_EnterRoomInst.DisplayPopupContainer(viewFlag);
                break;
        }
    }

    public void HiddenPopupContainer()
    {
        DisplayPopupContainer(currType, false);
    }
}
