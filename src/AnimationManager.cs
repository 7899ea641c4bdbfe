/*
 * Animates the card table: card deals and throws queued in the shared game info play one at a
 * time, and chip groups and win marks are moved or shown on request. Update polls the deal queue
 * every frame. Play_CardAnimation takes one entry, updates that player's card state and starts a
 * tween. The m_CardPlaying flag then blocks further entries until PlayEnd_CardAnimation runs.
 * SendChips and PlayEnd_ChipAnimation form a similar pair for the single moving chip group, and
 * they share direction and amount through fields. Start must have run first, so that each card
 * tween goes between the service position and the card's laid-out position.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {

    public  GameObject[] m_Card;
    public  Camera m_mainCamera;
    private bool m_CardAnimDirection;
	private int m_CurrAnimatedIdx;
	private TweenPosition m_curTweenInst;

    public float m_CardAnimDuration = 1.0f;
	public float m_ChipAnimDuration = 1.0f;

    /// <summary>
    /// The field initializer runs when the component is created, so GameManger.Instance must
    /// already exist at that point. This one game info object is the source of the deal queue, the
    /// turn and the player cards.
    /// </summary>
    private BadukiInfo clGame = GameManger.Instance.badukiInfo;


    // Chip Animation Variables

    public GameObject m_AnimChip;
    public Transform[] m_MemberChipPos;
    public Transform m_CenterChipPos;
    private bool m_ChipAnimDirection;


    /// <summary>
    /// Set while a card tween runs. Play_CardAnimation returns early while it is true, and only
    /// PlayEnd_CardAnimation clears it.
    /// </summary>
    private bool m_CardPlaying;
    public GameObject[] m_WinMark;

    public static AnimationManager Instance;

    /// <summary>
    /// Amount carried by a chip move toward the center. It is kept until PlayEnd_ChipAnimation
    /// hands it to the center chip group, and it is zero for moves out to a seat.
    /// </summary>
    private long m_prevChipMoney;
	public Transform m_ServiceCardPos;
	// Use this for initialization
    void Start() 
	{
		TweenPosition tweenInst= null;
		// Init CardPosition by Service Center 
		for(int i = 0 ; i < API.MAX_PLAYER_CARD * API.MAX_ROOM_PLAYER; i++)
		{
			// The first MAX_PLAYER_CARD entries are the local player's large cards, which carry
			// two TweenPosition components; the deal tween is the second one. Every other card
			// uses its first component.
			if(i < API.MAX_PLAYER_CARD)
			{
				// big cards
				tweenInst = m_Card[i].GetComponents<TweenPosition>()[1];
			}
			else
			{
				// small cards
				tweenInst = m_Card[i].GetComponents<TweenPosition>()[0];
			}

			tweenInst.worldSpace = true;
			// Order matters here. The end is captured from the card's current laid-out position
			// before value moves the card onto the service position, and that position is then
			// captured as the start.
			tweenInst.SetEndToCurrentValue();
			tweenInst.value = m_ServiceCardPos.position;
			tweenInst.SetStartToCurrentValue();
			tweenInst.duration = 0.2f;
			tweenInst.ResetToBeginning(false);
		}
    }

    void Awake()
    {
        Instance = this;
        m_CurrAnimatedIdx = 0; 
        m_CardAnimDirection = true;
        m_ChipAnimDirection = true;
    }

    // Update is called once per frame
    void Update() 
	{
        Play_CardAnimation();
    }

    public void Play_CardAnimation()
    {
        if (m_CardPlaying)
        {
            return;
        }

        if (clGame.INFO_CARD_DEAL.Count <= 0)
        {
            return;
        }

		m_CardPlaying = true;
		
		// Get Animation-Info.
		srBadukiCardDealInfo srCardInfo = clGame.INFO_CARD_DEAL.Dequeue();
		// Flattens player and seat into an m_Card index. If MAX_PLAYER_CARD were 4, player 2, seat
		// 1 would give 2*4+1 = 9.
		m_CurrAnimatedIdx = srCardInfo.Player * API.MAX_PLAYER_CARD + srCardInfo.CardSeat;
		m_CardAnimDirection = !srCardInfo.Throw;

		// Check Animation Direction
		int nTweenPositionCnt = m_Card[m_CurrAnimatedIdx].GetComponents<TweenPosition>().Length;
		// Picks the same component that Start configured: index 1 when the card has two
		// TweenPositions, otherwise index 0.
		if(nTweenPositionCnt == 1)
		{
			m_curTweenInst = m_Card[m_CurrAnimatedIdx].GetComponents<TweenPosition>()[0];
		}
		else
		{
			m_curTweenInst = m_Card[m_CurrAnimatedIdx].GetComponents<TweenPosition>()[1];
		}
		if(m_CardAnimDirection)
		{
			// Forward
			m_curTweenInst.ResetToBeginning(true);
            // The card is hidden only briefly, because it is activated again just before the tween
            // plays.
            m_Card[m_CurrAnimatedIdx].SetActive(false);
		}
		else
		{
			// Backward
			m_curTweenInst.ResetToBeginning(false);
            m_Card[m_CurrAnimatedIdx].SetActive(true);
		}

		// Animation Effect Sound
		if(clGame.INFO_RACE.Turn < 1)
		{
			if(m_CardAnimDirection)
			{
				// Dealing
				AudioManager.Instance.PlaySound("SOUND_DEAL");

				// Dealing Action Happened
				clGame.PLAYER[srCardInfo.Player].Card[srCardInfo.CardSeat].Enable = true;
				clGame.PLAYER[srCardInfo.Player].Card[srCardInfo.CardSeat].Open = true;
				// In robot mode a negative card value leaves the stored Index unchanged; in every
				// other case the received value is written.
				if(!GameManger.Instance.globalInfo.APPLICATION_m_IsRobot || srCardInfo.Card >= 0)
				{
					clGame.PLAYER[srCardInfo.Player].Card[srCardInfo.CardSeat].Index = srCardInfo.Card;
				}
				m_curTweenInst.duration = 0.12f;
			}
			else
			{
				// Throwing
				AudioManager.Instance.PlaySound("SOUND_DEALTHROW");
			}
		}
		else
		{
			if(m_CardAnimDirection)
			{
				clGame.PLAYER[srCardInfo.Player].Card[srCardInfo.CardSeat].Open = true;
				if(!GameManger.Instance.globalInfo.APPLICATION_m_IsRobot || srCardInfo.Card >= 0)
				{
					clGame.PLAYER[srCardInfo.Player].Card[srCardInfo.CardSeat].Index = srCardInfo.Card;
				}
				m_curTweenInst.duration = 0.08f;
			}
			else
			{
				m_curTweenInst.duration = 0.08f;
			}
		}

		m_Card[m_CurrAnimatedIdx].SetActive(true);
		// Plays forward for a deal and backward for a throw, which carries the card back toward
		// the service position.
		m_curTweenInst.Play(m_CardAnimDirection);
    }

    /// <summary>
    /// Integer division and remainder recover player and seat from the flat index. For example, 9
    /// with four cards per player gives player 2, seat 1.
    /// </summary>
    public void PlayEnd_CardAnimation()
    {
        // Fill Card material texture
		PlayingManager.Instance.m_StateCtrl.RenderUserCard( m_CurrAnimatedIdx / API.MAX_PLAYER_CARD, m_CurrAnimatedIdx % API.MAX_PLAYER_CARD);
        // A thrown card stays hidden after its tween, and a dealt card stays visible.
        m_Card[m_CurrAnimatedIdx].SetActive(m_CardAnimDirection);
		// Only the local player's large cards get their button state reset.
		if(m_CurrAnimatedIdx < API.MAX_PLAYER_CARD)
			m_Card[m_CurrAnimatedIdx].GetComponent<UICardButton>().InitState();
		// Clearing the flag lets the next Update dequeue the following deal.
		m_CardPlaying = false;
    }

    #region Animation Public Functions

    /// <summary>
    /// With playFlag true, chips move from the center out to nSeat and the center panel is emptied
    /// at once. With false, chips move from nSeat into the center and n64Money is remembered for
    /// PlayEnd_ChipAnimation. nSeat must index m_MemberChipPos.
    /// </summary>
    public void SendChips(int nSeat, long n64Money, bool playFlag = false)
    {
        // Chip Send Animation
        m_ChipAnimDirection = playFlag;
        m_AnimChip.SetActive(true);
        ChipGroupController chipCtrl = m_AnimChip.GetComponent<ChipGroupController>();
        chipCtrl.EstimateChips(n64Money);
        TweenTransform tweenInst = m_AnimChip.GetComponent<TweenTransform>();
        tweenInst.duration = 0.18f;
        if(m_ChipAnimDirection)
        {
            m_prevChipMoney = 0;
            tweenInst.from = m_CenterChipPos;
            tweenInst.to = m_MemberChipPos[nSeat];
            PlayingManager.Instance.m_ChipGroupInst.ResetChipInPannel();
        }
        else
        {
            m_prevChipMoney = n64Money;
            tweenInst.from = m_MemberChipPos[nSeat];
            tweenInst.to = m_CenterChipPos;
        }
        tweenInst.ResetToBeginning(true);
        tweenInst.PlayForward();
    }

    public void Play_ChipAnimation(int memberIdx, bool playFlag)
    {
    }

    /// <summary>
    /// Hides the moving group. For a move into the center, it then shows the remembered amount on
    /// the center chip group.
    /// </summary>
    public void PlayEnd_ChipAnimation()
    {
        m_AnimChip.SetActive(false);
        if (!m_ChipAnimDirection)
        {
            PlayingManager.Instance.m_ChipGroupInst.EstimateChips(m_prevChipMoney);
        }
    }

    #endregion

    #region Test Codes

    /// <summary>
    /// When showing, an out-of-range memberIdx is ignored. Otherwise the mark is activated and its
    /// child tween, if there is one, is restarted.
    /// </summary>
    public void Play_WinmarkAnimation(int memberIdx, bool playFlag)
    {
        if (playFlag)
        {
            if (memberIdx < 0 || memberIdx >= m_WinMark.Length)
            {
                return;
            }
            else
            {
                m_WinMark[memberIdx].SetActive(true);
                TweenPosition tweenInst = m_WinMark[memberIdx].GetComponentInChildren<TweenPosition>();
                if (tweenInst)
                {
                    tweenInst.ResetToBeginning();
                    tweenInst.PlayForward();
                }
            }
        }
        else
        {
            m_WinMark[memberIdx].SetActive(false);
        }
    }

    // Test Code
    public void BtnClick_Test()
    {
    }
    public void BtnClick_Test2()
    {
    }
    public void BtnClick_Test3()
    {
        Play_ChipAnimation(1, true);
    }
    public void BtnClick_Test4()
    {
        Play_ChipAnimation(2, true);
    }
    public void BtnClick_Test5()
    {
        Play_ChipAnimation(0, false);
    }
    public void BtnClick_Test6()
    {
        Play_WinmarkAnimation(0, true);
    }
    public void BtnClick_Test7()
    {
        Play_WinmarkAnimation(1, true);
    }
    #endregion
}
