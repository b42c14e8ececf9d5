/*
 * Draws one quest row. SetData stores the quest, fills in its name and progress, picks the
 * background and text colors by completion and hides the selection highlight. Change2Selected
 * later turns that highlight on.
 */
using UnityEngine;

public class QuestItem : MonoBehaviour
{
    public UILabel qName;
    public UILabel progress;
    public GameObject completeFlag;
    public SymmetrySprite highlight;
    public UISprite bg;
    /// <summary>
    /// Index 0 colors the background and index 1 the name. For completed quests only, index 2
    /// colors the progress, so doneColor needs three entries and undoneColor two.
    /// </summary>
    public Color[] doneColor;
    public Color[] undoneColor;

    private Quest mVO;

    public Quest vo { get { return mVO; } }

    public void SetData(Quest vo)
    {
        mVO = vo;

        qName.text = QuestHelper.GetQuestName(vo.questGDS);
        completeFlag.SetActive(mVO.isCompleted);
        highlight.gameObject.SetActive(false);

        bg.color = mVO.isCompleted ? doneColor[0] : undoneColor[0];
        qName.color = mVO.isCompleted ? doneColor[1] : undoneColor[1];
        if (mVO.isCompleted)
        {
            progress.text = mVO.progress;
            progress.color = doneColor[2];
        }
        else
        {
            // Unfinished progress such as "2/10" splits into "2" and "10", and each part gets its
            // own NGUI color tag.
            string[] p = mVO.progress.Split('/');
            if (p.Length == 2)
            {
                string p_1 = "[c4b596]" + p[0] + "[-]";
                string p_2 = "[f0c067]" + "/" + p[1] + "[-]";
                progress.text = p_1 + p_2;
            }
            progress.color = Color.white;
        }
    }

    public void Change2Selected()
    {
        highlight.gameObject.SetActive(true);
    }
}
