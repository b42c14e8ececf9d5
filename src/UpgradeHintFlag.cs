using UnityEngine;

/// <summary>
/// A red-dot hint: every frame it asks hdlActive and shows its children while the answer is
/// true. With no question set it shows nothing.
/// </summary>
public class UpgradeHintFlag : MonoBehaviour
{
    public System.Func<bool> hdlActive;

    void Update()
    {
        bool active = hdlActive != null && hdlActive();
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf != active)
            {
                child.gameObject.SetActive(active);
            }
        }
    }
}
