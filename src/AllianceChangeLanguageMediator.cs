using System;
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Lists the languages an alliance can be set to and keeps the one picked; the confirm button
/// closes the dialog.
/// </summary>
public class AllianceChangeLanguageMediator : Mediator<AllianceChangeLanguageDialog>
{
    public Locale selected;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.InitGridView();
        View.ChangeLanguage = locale => selected = locale;
        View.SetData(new List<Locale>((Locale[])Enum.GetValues(typeof(Locale))));
    }
}
