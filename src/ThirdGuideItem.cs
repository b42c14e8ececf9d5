/*
 * Shows a third-level guide cell with a localized title, its Go button and one star per rating
 * point. When Go is clicked, it passes its name and unlock name to the stored handler.
 */
using UnityEngine;
using System;

public class ThirdGuideItem : MonoBehaviour {

    public UISprite sprTitle;
    public UILabel lblTitle;
    public UIButton btnGoGuide;
    public GameObject starAnchor;
    public GameObject starTemplate;
    public Color starColor;


    Action<string, string> onBtnClickHandler;
    string title;
    string unLock;
    int starWidth = 43;

    public void SetData(GDSKit.guide_book bookItem, Action<string, string> clickHandler = null)
    {
        lblTitle.text = DI18n.T("dialog.guide_book." + bookItem.guide_book_name + ".name");
        title = bookItem.guide_book_name;
        unLock = bookItem.guide_book_function_unlock_name;


        Utils.SetActive(btnGoGuide.gameObject, true);

        //添加星星等级
        for (int i = 0; i < bookItem.guide_book_rate; ++i)
        {
            // Stars are placed 43 units apart and resized to 40 by 40 at depth 7. For example, a
            // rating of 2 places them at x = 0 and 43.
            GameObject star = Utils.AddPrefab(starTemplate, starAnchor, new Vector3(starWidth * i, 0, 0));
            UISprite sp = star.GetComponent<UISprite>();
            sp.color = starColor;
            sp.width = 40;
            sp.height = 40;
            sp.depth = 7;
            Utils.SetActive(star, true);
        }

        onBtnClickHandler = clickHandler;
    }


    public void onGoBtnClick()
    {
        if(onBtnClickHandler != null)
        {
            // The name and unlock name go to the mediator's click handler, which checks the unlock
            // before starting the guide.
            onBtnClickHandler(title, unLock); 
        }
    }
}
