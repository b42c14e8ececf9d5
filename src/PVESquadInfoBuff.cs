using UnityEngine;

/// <summary>
/// The mark beside a squad slot telling how its troops fare against the troops facing them: the
/// up mark where they have the upper hand, the down mark where the other side has it.
/// </summary>
public class PVESquadInfoBuff : MonoBehaviour
{
    public GameObject up;
    public GameObject down;

    public void Show(bool upperHand)
    {
        up.SetActive(upperHand);
        down.SetActive(!upperHand);
    }

    public void HideAll()
    {
        up.SetActive(false);
        down.SetActive(false);
    }
}
