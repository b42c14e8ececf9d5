/*
 * Shows a general's head icon, quality frame, level and evolution stars, and reports clicks with
 * the general's ID. SetData reads the general's icon and quality from the general_stats config by
 * name and passes the evolve count to ShowStars. Show and Hide toggle the same four parts
 * together.
 */
using System;
using System.Collections.Generic;
using Transform = UnityEngine.Transform;

public class SimpleGeneralHead : Draggable
{
    private const int maxStarObjs = 5;
    private const string starNormal = "general_star1";
    private const string starGood = "general_star2";
    public UISprite head;
    public UISprite sprFrame;
    public UILabel lblLevel;
    public UISprite sprLevel;
    public UIGrid starGrid;
    string general_id_;
    string general_name_;
    public Action<string> TopGeneralClicked;

    /// <summary>
    /// Activates the first count star children and hides the rest. Above five, the surplus is shown
    /// as upgraded stars: count 7 gives dt 2, so stars 0 and 1 use starGood and 2 to 4 starNormal.
    /// The grid needs at least five children when count exceeds five, and at least count children
    /// otherwise.
    /// </summary>
    void ShowStars(int count)
    {
        List<Transform> starTransforms = new List<Transform>();
        for (int i = 0; i < starGrid.transform.childCount; i++)
        {
            starTransforms.Add(starGrid.transform.GetChild(i));
        }
        for (int i = 1; i <= starTransforms.Count; ++i)
        {
            starTransforms[i - 1].gameObject.SetActive(i <= count);
        }

        if (count > maxStarObjs)
        {
            int dt = count - maxStarObjs;
            for (int i = 0; i < maxStarObjs; ++i)
            {
                UISprite sprite = (starTransforms[i]).GetComponent<UISprite>();
                if (i < dt)
                {
                    sprite.spriteName = starGood;
                }
                else
                {
                    sprite.spriteName = starNormal;
                }
            }
        }
        else
        {
            for (int j = 0; j < count; ++j )
            {
                UISprite sprite = (starTransforms[j]).GetComponent<UISprite>();
                sprite.spriteName = starNormal;
            }
        }
        // Asks the grid to lay out the children again, since the set of active stars has changed.
        starGrid.repositionNow = true;
    }

    public void SetData(proto_structs.SimpleGeneral ger)
    {
        general_id_ = ger.generalId;
        general_name_ = ger.name;

        // The icon sprite name is the prefix plus the configured icon in lower case.
        head.spriteName = "gnr_icon_" + GDSKit.general_stats.GetInstance(general_name_).general_icon.ToLower();

        sprFrame.color = Utils.getQualityColor(GDSKit.general_stats.GetInstance(ger.name).general_quality);
        lblLevel.text = ger.level.ToString();

        ShowStars(ger.evolveTimes);
    }

    public void Show()
    {
        Utils.SetActive(head.gameObject, true);
        Utils.SetActive(sprFrame.gameObject, true);
        Utils.SetActive(sprLevel.gameObject, true);
        Utils.SetActive(starGrid.gameObject, true);
    }

    public void Hide()
    {
        Utils.SetActive(head.gameObject, false);
        Utils.SetActive(sprFrame.gameObject, false);
        Utils.SetActive(sprLevel.gameObject, false);
        Utils.SetActive(starGrid.gameObject, false);
    }

    /// <summary>
    /// NGUI calls this by its message name when the object is clicked; nothing is reported before
    /// SetData has stored an ID or when no handler is set.
    /// </summary>
    private void OnClick()
    {
        if (TopGeneralClicked != null)
            TopGeneralClicked(general_id_);
    }

}
