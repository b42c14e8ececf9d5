/*
 * Shows a top-level guide book row with a localized title and icon. It keeps the list of
 * second-level rows, which add themselves through SecondGuideItem.SetData, and restacks them when
 * one of them expands or collapses. Toggling its own arrow to the open state centres the row in
 * its scroll view. When FTE is on, it also registers guide targets on selected children after a
 * delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MainGuideItem : MonoBehaviour {
    public UISprite arrawSprite;
    public UISprite sprTitle;
    public UILabel lblTitle;
    public GameObject childAnchor;
    /// <summary>
    /// Filled by SecondGuideItem.SetData in creation order, and that order sets each child's slot
    /// in ChangeChildPositionAction.
    /// </summary>
    public List<SecondGuideItem> childList;

    string menu_name;

	public void SetData(GDSKit.guide_book bookItem)
    {
        lblTitle.text = DI18n.T("dialog.guide_book." + bookItem.guide_book_name + ".name");
        sprTitle.spriteName = bookItem.guide_book_icon;

        menu_name = bookItem.guide_book_name;

        // FTE 设置
        if (AppEnv.IsTriggerFTE)
        {
            // Only the two named top menus register as FTE targets, and only if
            // AppEnv.IsTriggerFTE is set when SetData runs.
            if(menu_name.Equals(FTETriggerDefine.GuideBookMenuNameStronger))
            {
                FTEMask.AddTrigger(FTETriggerDefine.GuideBookMenuNameStronger, gameObject);
            }

            if(menu_name.Equals(FTETriggerDefine.GuideBookMenuNameDesire))
            {
                FTEMask.AddTrigger(FTETriggerDefine.GuideBookMenuNameDesire, gameObject);
            }
        }
    }


    public void OnPullDownBtnClick()
    {
        // Flip Nothing counts as open, since ChangeChildPositionAction makes room under a child
        // only when its arrow is unflipped. The else branch is therefore the opening click.
        if (arrawSprite.flip.Equals(UIBasicSprite.Flip.Nothing))
        {
            arrawSprite.flip = UIBasicSprite.Flip.Vertically; 
        }
        else
        {
            arrawSprite.flip = UIBasicSprite.Flip.Nothing;
            UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
            UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);

            // A UICenterOnChild in the parents takes precedence. If one exists but is disabled,
            // nothing is centred and the clipped-panel spring below is not tried.
            if (center != null)
            {
                if (center.enabled) center.CenterOn(transform);
            }
            else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
            {
                UIScrollView draggablePanel = panel.GetComponent<UIScrollView>();
                // This is the negated position of the row in the panel's space, which is the panel
                // offset that would bring the row to the panel origin. Axes that the scroll view
                // cannot move keep the panel's current coordinate.
                Vector3 offset = -panel.cachedTransform.InverseTransformPoint(transform.position);

                if (!draggablePanel.canMoveHorizontally)
                    offset.x = panel.cachedTransform.localPosition.x;
                if (!draggablePanel.canMoveVertically)
                    offset.y = panel.cachedTransform.localPosition.y;


                // The spring target is moved a further 157 units down on y, and the panel springs
                // there with strength 6.
                SpringPanel.Begin(panel.cachedGameObject, offset - new Vector3(0, 157, 0), 6f);
                    
            }

            // This runs on every opening click, so each repeated open starts the coroutine again.
            if (AppEnv.IsTriggerFTE)
            {
                StartCoroutine( RegesFte() );
            }
        }
    }

    public void ChangeChildPositionAction()
    {
        // Example: if child 0 is open with sumChildHeight -281, it sits at y = -121, child 1 at
        // -121 - 114 - 281 = -516 and child 2 at -630. A closed child adds nothing.
        float addHeight = 0;
        for(int i = 0; i < childList.Count; i++)
        {
            childList[i].transform.localPosition = new Vector3(0, -121 - i * 114 + addHeight, 0);
            if (childList[i].arrawSprite.flip.Equals(UIBasicSprite.Flip.Nothing))
            {
                addHeight += childList[i].sumChildHeight;
            }
        }
    }

    IEnumerator RegesFte()
    {
        // Waits 1.2 seconds after the opening click before reading the children.
        yield return new WaitForSeconds(1.2f);
        // 加载fte
        for (int i = 0; i < childList.Count; i++)
        {
            if (childList[i].get_menu_name.Equals(FTETriggerDefine.GuideBookMenuNameDesireGeneral))
            {
                // For each of the five listed names, the Go button is registered when the child
                // has one. Rows with rating 0 hide their Go button, so the row itself is
                // registered instead.
                FTEMask.AddTrigger(FTETriggerDefine.GuideBookMenuNameDesireGeneral, childList[i].can_start_fte ? childList[i].btnGoGuide.gameObject : childList[i].gameObject);
            }
            if (childList[i].get_menu_name.Equals(FTETriggerDefine.GuideBookMenuNameStrongerStrengthGeneral))
            {
                FTEMask.AddTrigger(FTETriggerDefine.GuideBookMenuNameStrongerStrengthGeneral, childList[i].can_start_fte ? childList[i].btnGoGuide.gameObject: childList[i].gameObject);
            }
            if (childList[i].get_menu_name.Equals(FTETriggerDefine.GuideBookMenuNameStrongerTrainTroop))
            {
                FTEMask.AddTrigger(FTETriggerDefine.GuideBookMenuNameStrongerTrainTroop, childList[i].can_start_fte ? childList[i].btnGoGuide.gameObject : childList[i].gameObject);
            }
            if (childList[i].get_menu_name.Equals(FTETriggerDefine.GuideBookMenuNameDesireEquip))
            {
                FTEMask.AddTrigger(FTETriggerDefine.GuideBookMenuNameDesireEquip, childList[i].can_start_fte ? childList[i].btnGoGuide.gameObject : childList[i].gameObject);
            }

            if(childList[i].get_menu_name.Equals(FTETriggerDefine.GuideBookMenuNameDesirePlayerEXP))
            {
                FTEMask.AddTrigger(FTETriggerDefine.GuideBookMenuNameDesirePlayerEXP, childList[i].can_start_fte ? childList[i].btnGoGuide.gameObject : childList[i].gameObject);
            }
        }
    }
}
