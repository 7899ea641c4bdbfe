/*
 * Shows one stack of up to ten identical chip sprites and lets callers set how many are visible.
 */
using UnityEngine;

public class ChipUnitController : MonoBehaviour
{
    public GameObject m_ChipPrefeb;
    public string m_SpriteName = string.Empty;
    private GameObject[] m_ChipObject;
    public int m_StartDepth = 10;
    private int m_MaxChipCnt = 10;
    private int m_ChipCnt;
    private int m_ChipHeight = 5;

    private void Awake()
    {
        // Builds all ten chips once. Each chip sits m_ChipHeight above the one below it, and depth
        // rises so higher chips draw on top. All chips start hidden, and m_ChipPrefeb must be
        // assigned before Awake runs.
        m_ChipObject = new GameObject[10];
        for (int i = 0; i < m_MaxChipCnt; i++)
        {
            m_ChipObject[i] = Instantiate(m_ChipPrefeb, transform.position, transform.rotation) as GameObject;
            m_ChipObject[i].transform.parent = transform;
            m_ChipObject[i].transform.localScale = Vector3.one;

            UISprite _sp = m_ChipObject[i].GetComponent<UISprite>();
            if (_sp)
            {
                _sp.spriteName = m_SpriteName;
                _sp.depth = m_StartDepth + i;
            }

            m_ChipObject[i].transform.localPosition = Vector3.up * i * m_ChipHeight;
            m_ChipObject[i].SetActive(false);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Clamps the count to 0..10 and keeps the clamped value for GetChipCount, then shows the
    /// lowest chips: 12 shows all ten, and -3 hides all.
    /// </summary>
    public void SetChipCount(int value)
    {
        m_ChipCnt = value;

        if (value < 0)
            m_ChipCnt = 0;

        if (value > m_MaxChipCnt)
            m_ChipCnt = m_MaxChipCnt;

        for (int itChip = 0; itChip < m_MaxChipCnt; itChip++)
        {
            if (itChip < m_ChipCnt)
                m_ChipObject[itChip].SetActive(true);
            else
                m_ChipObject[itChip].SetActive(false);
        }
    }

    public int GetChipCount()
    {
        return m_ChipCnt;
    }
}
