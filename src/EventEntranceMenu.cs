/*
 * Entrance icon that slides in from the right by its own width and back out. A click opens the
 * item shop event menu. While the flag object is assigned, it refreshes an upgrade-hint badge once
 * a second.
 */
using UnityEngine;


public class EventEntranceMenu : ChromeIconsMenu
{
    public GameObject upgradeHintFlag;
    public UILabel lblUpgradeHint;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

        var layout = GetComponent<GUIAnchor>();

        // Opening moves x from layout.width to 0 and closing reverses it, with y held at the
        // anchor's current y; for a width of 200 the icon travels from x=200 to x=0.
        this.openingAnim = new GUIAnchorSlideAnimation(
            this.GetLayoutFromGUIView(),
            new Vector2(layout.width, layout.position.y),
            new Vector2(0, layout.position.y),
            this.openDuration);

        this.closingAnim = new GUIAnchorSlideAnimation(
            this.GetLayoutFromGUIView(),
            new Vector2(0, layout.position.y),
            new Vector2(layout.width, layout.position.y),
            this.closeDuration);
        this.openingAnim.easeType = GoEaseType.Linear;
        this.closingAnim.easeType = GoEaseType.Linear;
    }

    public void OnEntranceClick()
    {
        App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.ItemShopView, null, false);
    }


    void Start()
    {
        if (upgradeHintFlag != null)
        {
            // Polling starts on the first frame and repeats every second, but only if the flag was
            // assigned at Start.
            InvokeRepeating("UpdateUpgradeHint", 0, 1);
        }
    }

    void UpdateUpgradeHint()
    {
        if(upgradeHintFlag!=null)
        {
            int count = UpgradeHintFunc.GetUpgradeHintCount();
            // A count of zero or less hides the badge; a positive count shows it with the number
            // as text.
            if (count > 0)
            {
                lblUpgradeHint.text = count.ToString();
                upgradeHintFlag.SetActive(true);
            }
            else
            {
                upgradeHintFlag.SetActive(false);
            }
        }
    }


}
