using UnityEngine;
using proto_structs;

/// <summary>
/// A language an alliance can be set to; a tap hands it to BtnChangeClick.
/// </summary>
public class AllianceLanguageItem : MonoBehaviour
{
    public delegate void OnBtnChangeClick(Locale locale);

    public UILabel lblName;
    public OnBtnChangeClick BtnChangeClick;

    public void SetData(Locale locale)
    {
        lblName.text = DI18n.T("language." + locale.ToString().ToLower());
        UIEventListener.Get(gameObject).onClick = go =>
        {
            if (BtnChangeClick != null)
            {
                BtnChangeClick(locale);
            }
        };
    }
}
