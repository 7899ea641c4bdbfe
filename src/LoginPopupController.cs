using UnityEngine;

/// <summary>
/// Shows or hides a popup together with its mask layers.
/// </summary>
public class LoginPopupController : MonoBehaviour {

	public AlertController m_AlertInst;
	public QuoteController m_QuoteInst;

	public GameObject[] m_MaskLayer;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	// Call this function to hide/show popup containter
	public void DisplayPopupContainer(PopupContainerType pType, bool viewFlag, string param1 = "")
	{
		// Every mask layer takes the same visibility as the popup, so input behind an open popup
		// is blocked.
		for(int i = 0; i < m_MaskLayer.Length; i++)
			m_MaskLayer[i].SetActive(viewFlag);

		// Display Message box
		switch (pType)
		{
			case PopupContainerType.Alert: m_AlertInst.DisplayMessageBox(viewFlag, param1); break;			
			case PopupContainerType.Quote: m_QuoteInst.DisplayMessageBox(viewFlag, param1); break;
		}
	}
}
