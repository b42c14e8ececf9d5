/*
 * Sets the title label to the localized generals text on Start.
 */
using UnityEngine;

public class GeneralTitle : MonoBehaviour {
    public UILabel lblGeneral;
    public UISprite sprBg;
    public void Start()
    {
        lblGeneral.text = DI18n.T("common.generals");
    }
}
