/*
 * Toggles one card's selected flag on click, moves the card with its position tween and reports
 * the card index to the controller cached at Start.
 */
using UnityEngine;

public class UICardButton : MonoBehaviour
{
    public int m_CardIndex = 0;
    public bool m_CardState = false;
    GameButtonController m_ButtonController;

    // Use this for initialization
    void Start() {
        m_ButtonController = PlayingManager.Instance.m_ButtonCtrl;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SelectCard()
    {
        m_CardState = !m_CardState;

        TweenPosition tweenInst = gameObject.GetComponent<TweenPosition>();
        if (tweenInst)
        {
            // Direction is the negated new state: selecting resets and plays with false,
            // deselecting with true.
            tweenInst.ResetToBeginning(!m_CardState);
            tweenInst.Play(!m_CardState);
        }

        m_ButtonController.CardClick(m_CardIndex);
    }

    public void InitState()
    {
        m_CardState = false;
    }
}
