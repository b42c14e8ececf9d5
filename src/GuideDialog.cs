/*
 * Builds the guide book's three-level menu from the guide_book config table when Init runs. Each
 * hierarchy-1 entry becomes a MainGuideItem. The ids in its guide_book_low_hierarchy_id list
 * become SecondGuideItem rows stacked under its childAnchor. A second-level entry whose first
 * child id is nonzero gets ThirdGuideItem cells in a two-column grid below it.
 * onButtonClickHandler must be set before Init, because it is handed to every second- and
 * third-level item, and the table is told to reposition once all rows exist.
 */
using System;
using UnityEngine;

public class GuideDialog : GUIDialog {
    public UILabel lblTitle;
    public UITable table;
    public GameObject objMainBtnTemplate;
    public GameObject objSecondBtnTemplate;
    public GameObject objThirdBtnTemplate;
    public Action<string, string> onButtonClickHandler;

    public GuideDialog()
    {

    }


    public void Init()
    {
        // 初始化标题
        lblTitle.text = DI18n.T("button.guide_book");

        // The callback returns false for every entry; it serves only to walk the table and build
        // rows for the top-level entries.
        GDSKit.guide_book.Find(obj =>
        {
            //初始化一级菜单
            if (obj.guide_book_hierarchy.Equals(1))
            {
                GameObject menuObject = Utils.AddPrefab(objMainBtnTemplate, table.gameObject, Vector3.zero);
                Utils.SetActive(menuObject, true);
                MainGuideItem mainMenu = menuObject.GetComponent<MainGuideItem>();
                mainMenu.SetData(obj);


                int skipNum = 0;  // 过滤掉不展现的二级菜单项目个数

                //初始化二级菜单
                for (int j = 0; j < obj.guide_book_low_hierarchy_id.Count; j++)
                {
                    // The growth-fund and payment entries are left out when their feature is
                    // unavailable, and skipNum counts them so later rows close the gap.
                    if (GDSKit.guide_book.GetInstance(obj.guide_book_low_hierarchy_id[j]).guide_book_name.Equals(TriggerFTE.specialGrowthFund.ToString()))
                    {
                        if(!App.ProxyMgr.ActivityGrowthFundProxy.IsOpen())
                        {
                            skipNum += 1;
                            continue;
                        }
                    }
                    else if(GDSKit.guide_book.GetInstance(obj.guide_book_low_hierarchy_id[j]).guide_book_name.Equals(TriggerFTE.specialPayment.ToString()))
                    {
                        if (AppEnv.ClosePayment)
                        {
                            skipNum += 1;
                            continue;
                        }
                    }
                    // Example: with one entry skipped before j = 3, this row goes at y = -115 - 2
                    // * 114 = -343, the slot that j = 2 would have used.
                    Vector3 secondMenuPosition = new Vector3(0, -115 - (j - skipNum) * 114, 0);
                    GameObject secondMenu = Utils.AddPrefab(objSecondBtnTemplate, mainMenu.childAnchor, secondMenuPosition);
                    Utils.SetActive(secondMenu, true);
                    GDSKit.guide_book secondGuideBook = GDSKit.guide_book.GetInstance(obj.guide_book_low_hierarchy_id[j]);
                    SecondGuideItem secondGuide = secondMenu.GetComponent<SecondGuideItem>();
                    secondGuide.SetData(secondGuideBook, onButtonClickHandler, mainMenu);


                    // 初始化三级菜单
                    if (secondGuideBook.guide_book_low_hierarchy_id[0] != 0)
                    {
                        // A first child id of 0 marks a second-level entry with no third-level
                        // cells; the list must also be non-empty for that check to run.
                        int thirdMenuCount = secondGuideBook.guide_book_low_hierarchy_id.Count;
                        for (int k = 0; k < thirdMenuCount; k++)
                        {
                            // Cells alternate between x = -280 and 280 and drop a row every two,
                            // using integer k / 2: k = 0 and 1 sit at y = -130, k = 2 and 3 at y =
                            // -265.
                            Vector3 thirdMenuPosition = new Vector3(280 * -Mathf.Pow(-1, k), -130 - (k / 2) * 135, 0);
                            GameObject thirdMenu = Utils.AddPrefab(objThirdBtnTemplate, secondMenu.GetComponent<SecondGuideItem>().childAnchor, thirdMenuPosition);
                            Utils.SetActive(thirdMenu, true);
                            GDSKit.guide_book thirdGuideBook = GDSKit.guide_book.GetInstance(secondGuideBook.guide_book_low_hierarchy_id[k]);
                            ThirdGuideItem thirdGuide = thirdMenu.GetComponent<ThirdGuideItem>();
                            thirdGuide.SetData(thirdGuideBook, onButtonClickHandler);
                        }
                    }
                }
            }
            return false;
        });
        // NGUI's UITable lays its children out again on its next update once repositionNow is set.
        table.repositionNow = true;
    }
}
