/*
 * Dialog where the player types map coordinates and jumps there. Every change to either input
 * passes through ValidInput, which keeps both fields numeric and within 0 to 799. The confirm
 * button moves the map view to the validated tile, highlights it and closes the dialog.
 */
using proto_structs;
using UnityEngine;

public class MapLocateDialog : GUIDialog
{
    public UIInput inpX;
    public UIInput inpY;
    public UILabel lblHint;
    public UILabel lblBtnTitle;
    public UIButton btnConfirm;

    void Start()
    {
        this.inpX.value = string.Empty;
        this.inpY.value = string.Empty;
        this.lblHint.text = DI18n.T("dialog.search_coordinate_hint");
        this.lblBtnTitle.text = DI18n.T("button.go_to");

        // Each channel is divided by 255 to fit Unity's 0–1 color range.
        inpX.activeTextColor = new Color(255f / 255f, 248f / 255f, 202f / 255f);
        inpX.caretColor = new Color(255f / 255f, 248f / 255f, 202f / 255f);
        inpY.activeTextColor = new Color(255f / 255f, 248f / 255f, 202f / 255f);
        inpY.caretColor = new Color(255f / 255f, 248f / 255f, 202f / 255f);
        EventDelegate.Add(this.inpX.onChange, OnCoordInputChange);
        EventDelegate.Add(this.inpY.onChange, OnCoordInputChange);
    }

    public void SetData(Coord coord)
    {
        this.inpX.value = coord.x.ToString();
        this.inpY.value = coord.y.ToString();
        OnCoordInputChange();
    }

    public void OnBtnConfirmClicked()
    {
        int x = this.ValidInput(this.inpX);
        int y = this.ValidInput(this.inpY);
        // With no current map view, the dialog stays open and nothing happens.
        if (MapView.Current)
        {
            Coord coord = new Coord(x, y); 
            // From Lod1 the map switches to Lod0 at the coordinate; at any other state it moves
            // within the current level.
            if (MapView.Current.State == MapView.LodState.Lod1)
            {
                MapView.Current.SwithToLod0ByCoord(coord);
            }
            else
            {
                MapView.Current.GoTo(coord);
            }
            MapView.Current.ShowHighLight(coord);
            this.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, null);
        }
    }

    private void OnCoordInputChange()
    {
        this.ValidInput(inpX);
        this.ValidInput(inpY);
    }

    private int ValidInput(UIInput input)
    {
        // Text that does not parse becomes 0, so "abc" gives 0, and "900" is clamped to 799. The
        // cleaned value is written back into the input.
        int v = 0;
        if (int.TryParse(input.value, out v))
        {
            v = Mathf.Clamp(v, 0, 799); 
        }
        input.value = v.ToString();
        return v;
    }
}
