/*
 * Breaks a money amount into per-denomination chip counts and passes each count to one
 * ChipUnitController per chip class.
 */
using UnityEngine;

public class ChipGroupController : MonoBehaviour
{
    public ChipUnitController[] m_ChipUnitInst;
    /// <summary>
    /// Denominations per slot. After 100000 the value repeats, so for those slots the ratio to the
    /// next slot is 1, and each of them takes at most one stack of the top chip.
    /// </summary>
    private int[] m_nChipUnit =
    {
        100, 1000, 10000, 100000,
        100000, 100000, 100000, 100000, 100000, 100000, 100000, 100000, 100000
    };

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// The amount is first cut to a multiple of 100. Each lower slot takes the digit at its place,
    /// so 2500 gives five 100 chips and two 1000 chips. A zero digit becomes a full stack of ten
    /// when the money covers it, so 1000 shows ten 100 chips. Slots reached after the money runs
    /// out are set to zero.
    /// </summary>
    public void EstimateChips(long n64Money)
    {
        n64Money -= (n64Money % m_nChipUnit[0]); // 100: 최소의 베팅단위.
        int i = 0;
        for (; n64Money > 0 && i < API.MAX_CHIP_CLASS - 1; i++) // '10만' 이전 단위까지만 Loop
        {
            int nMod = m_nChipUnit[i + 1] / m_nChipUnit[i];
            int nCnt = System.Convert.ToInt32((n64Money / m_nChipUnit[i]) % nMod);
            if (nCnt == 0)
            {
                nCnt = nMod > 1 ? nMod : 10;
                if (n64Money < nCnt * m_nChipUnit[i])
                {
                    nCnt = System.Convert.ToInt32(n64Money / m_nChipUnit[i]); // 나머지 전부 할당
                }
            }
            n64Money -= nCnt * m_nChipUnit[i];
            m_ChipUnitInst[i].SetChipCount(nCnt);
        }
        while (i < API.MAX_CHIP_CLASS) // 모자란 곳은 빈칸 처리...
        {
            m_ChipUnitInst[i++].SetChipCount(0);
        }
    }

    public void ResetChipInPannel()
    {
        for (int itChip = 0; itChip < m_ChipUnitInst.Length; itChip++)
        {
            m_ChipUnitInst[itChip].SetChipCount(0);
        }
    }
}
