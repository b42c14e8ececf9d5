/*
 * Holds the resource icon and count label for one hijacked resource entry.
 */
using UnityEngine;

public class BattleReportHijackInfo : MonoBehaviour
{
    public UISprite sprResource;
    public UILabel lblCount;
}
