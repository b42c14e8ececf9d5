/*
 * Shows a second-level guide row. SetData fills in the title and icon and adds the row to its
 * parent row's childList. It then shows either an expand arrow (rating 0) or a Go button with one
 * star per rating point. Clicking Go passes the row's name and unlock name to the stored handler,
 * and toggling the arrow asks the parent to restack its children.
 */
using UnityEngine;
using System;

public class SecondGuideItem : MonoBehaviour {
    public UISprite arrawSprite;
    public UISprite sprTitle;
    public UILabel lblTitle;
    public UIButton btnGoGuide;
    public GameObject starAnchor;
    public GameObject childAnchor;
    public GameObject starTemplate;
    public Color starColor;

    Action<string, string> onBtnClickHandler;
    string title;
    string unLock;
    int starWidth = 53;
    MainGuideItem parentMenu;
    /// <summary>
    /// Extra vertical space, zero or negative, that the parent adds below this row while its arrow
    /// is unflipped.
    /// </summary>
    public float sumChildHeight = 0f;

    string menu_name;

    public string get_menu_name
    {
        get
        {
            return menu_name;
        }
    }

    bool has_go_btn = false;

    public bool can_start_fte
    {
        get
        {
            return has_go_btn;
        }
    }


    public void SetData(GDSKit.guide_book bookItem, Action<string, string> clickHandler = null, MainGuideItem parent = null)
    {
        menu_name = bookItem.guide_book_name;

        lblTitle.text = DI18n.T("dialog.guide_book." + bookItem.guide_book_name + ".name");
        title = bookItem.guide_book_name;
        sprTitle.spriteName = bookItem.guide_book_icon;
        parentMenu = parent;
        // parent is dereferenced here, so a parent must be passed despite the null default.
        parentMenu.childList.Add(this);
        unLock = bookItem.guide_book_function_unlock_name;

        if (bookItem.guide_book_rate.Equals(0))
        {
            Utils.SetActive(arrawSprite.gameObject, true);
            Utils.SetActive(btnGoGuide.gameObject, false);

            // 当前的item下方还有展开的三级item时，position变化

            if (bookItem.guide_book_low_hierarchy_id[0].Equals(0))
            {
                sumChildHeight = 0;
            } else {
                // Third-level cells sit two per row, 135 apart, so n cells add (n - 1) / 2 extra
                // rows. For n = 4 that gives 1 and sumChildHeight = -146 - 135 = -281; n = 1 or 2
                // gives -146.
                int childSumCount = (bookItem.guide_book_low_hierarchy_id.Count - 1)/2;
                sumChildHeight = -146 - 135 * childSumCount;
            }

            has_go_btn = false;
        }
        else
        {
            Utils.SetActive(arrawSprite.gameObject, false);
            Utils.SetActive(btnGoGuide.gameObject, true);

            // 添加星星等级
            for (int i = 0; i < bookItem.guide_book_rate; ++i)
            {
                // Stars are laid out from starAnchor 53 units apart, so a rating of 3 gives x = 0,
                // 53 and 106.
                GameObject star = Utils.AddPrefab(starTemplate, starAnchor, new Vector3(starWidth * i, 0, 0));
                star.GetComponent<UISprite>().color = starColor;
                Utils.SetActive(star, true);
            }

            has_go_btn = true;
        }


        onBtnClickHandler = clickHandler;
    }


    public void OnPullDownBtnClick()
    {
        if (arrawSprite.flip.Equals(UIBasicSprite.Flip.Nothing))
        {
            arrawSprite.flip = UIBasicSprite.Flip.Vertically;
        }
        else
        {
            arrawSprite.flip = UIBasicSprite.Flip.Nothing;  
        }

        // The parent reads this row's new flip state, so the flip must be changed before this
        // call.
        parentMenu.ChangeChildPositionAction();
    }


    public void onGoBtnClick()
    {
        if (onBtnClickHandler != null)
        {
            onBtnClickHandler(title, unLock);
        }
    }
}
