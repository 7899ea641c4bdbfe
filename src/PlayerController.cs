/*
 * Holds one seat's UI pieces, assigned in the inspector. GameStateController reaches them through
 * PlayingManager.Instance.m_Players[seat] and shows, hides or fills them; the class has no logic
 * of its own.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
    
    public GameObject loseResult;
    
    //UI 보스 arrow 
    [SerializeField]
    public GameObject bossImage;

    // UI 보스 (미니밥상)
    [SerializeField]
    public GameObject bankerbox;

    [SerializeField]
    public UILabel nickName;

    [SerializeField]
    public UILabel moneyLabel;

    [SerializeField]
    public UILabel moneyLabel_plus;

    [SerializeField]
    public GameObject moneyBox;

    [SerializeField]
    public GameObject bettingMoney_all;
    [SerializeField]
    public UILabel bet_money;
    [SerializeField]
    public UISprite bet_box;
    [SerializeField]
    public UILabel bettingLabel;

    /// <summary>
    /// GameStateController writes indexes 0 to 2, so this array needs three labels.
    /// </summary>
    [SerializeField]
    public UILabel[] historyLabel;

    [SerializeField]
    public UILabel winGradeLabel;
    
    [SerializeField]
    public UILabel loseGradeLabel;

    [SerializeField]
    public UILabel cardGardeLabel;

    [SerializeField]
    public GameObject cardGradeSprite;

    [SerializeField]
    public GameObject emoticonSprite;

    [SerializeField]
    public GameObject userInfo;

    [SerializeField]
    public GameObject avatarSprite;

    [SerializeField]
    public GameObject levelSprite;

    [SerializeField]
    public GameObject exitSprite;

    //:: turn시 추가
    [SerializeField]
    public GameObject turnSprite;

    [SerializeField]
    public GameObject winnerSprite;
    
    [SerializeField]
    public GameObject allinSprite;

    [SerializeField]
    public GameObject autoSprite;

    [SerializeField]
    public UILabel fiverSprite;

    /// <summary>
    /// GameStateController hides indexes 0 to 7, so this array needs eight entries.
    /// </summary>
    [SerializeField]
    public GameObject[] bettingSprite;

    /// <summary>
    /// The countdown sprite is named "batting_0" plus the seconds left and is only used on seat 0.
    /// </summary>
    [SerializeField]
    public UISprite timeCntSprite;

    void Start () {
    }
    

    // Update is called once per frame
    void Update () {
    }
}
