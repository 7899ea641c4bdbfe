using UnityEngine;

public class QnaInfoController : MonoBehaviour
{
    public UILabel m_QnaSubject;
    public UILabel m_QnaDate;   

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// nNum indexes the global question queue directly and must be a valid position in it.
    /// </summary>
    public void SetData(int nNum)
    {
        srQuestionItem item = GameManger.Instance.globalInfo.m_QuestionItemQueue[nNum];

        m_QnaSubject.text = item.title;
        m_QnaDate.text = item.q_day;
    }
}
