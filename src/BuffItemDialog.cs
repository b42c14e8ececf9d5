/*
 * Sets up the buff dialog's two catalog tabs and switches between the store page and the page of
 * buffs in force. Init must run first: it fills catalog_items, labels the tabs, numbers them 0 and
 * 1 and routes taps to change_catalog_handler, which must be assigned before any tap.
 */
using System;
using UnityEngine;

/// <summary>
/// The buff dialog: the store of buff items (buff_item_view) and the buffs in force
/// (buff_data_view), one catalog tab each; a tab tap goes to change_catalog_handler.
/// </summary>
public class BuffItemDialog : GUIDialog
{
    public BuffItemInfoView buff_item_view;
    public BuffDataInfoView buff_data_view;
    public BuffCatalogItem storeCatalog;
    public BuffCatalogItem statusCatalog;

    [NonSerialized]
    public BuffCatalogItem[] catalog_items;
    [NonSerialized]
    public BuffCatalogItem current_catalog;
    public Action<int> change_catalog_handler;

    public void Init()
    {
        catalog_items = new BuffCatalogItem[] { storeCatalog, statusCatalog };
        storeCatalog.lblName.text = DI18n.T("dialog.buff.store");
        statusCatalog.lblName.text = DI18n.T("dialog.buff.status");
        for (int i = 0; i < catalog_items.Length; i++)
        {
            // Each pass makes its own copy, so each tab's click closure keeps its own index rather
            // than the loop's last value.
            int index = i;
            catalog_items[i].index = index;
            catalog_items[i].SetStatus(false);
            UIEventListener.Get(catalog_items[i].gameObject).onClick = go => change_catalog_handler(index);
        }
    }

    public void UpdateShowPage(int index)
    {
        // Any index other than store shows the buffs in force.
        bool store = index == (int)BuffDialogCatalogType.store;
        buff_item_view.gameObject.SetActive(store);
        buff_data_view.gameObject.SetActive(!store);
        if (store)
        {
            buff_item_view.Init();
        }
        else
        {
            buff_data_view.Init();
        }
    }
}
