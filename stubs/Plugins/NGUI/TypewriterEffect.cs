// Stand-in for NGUI's TypewriterEffect (a label's text revealed letter by letter): from
// ResetToBeginning, the label on the same object shows charsPerSecond more letters a second until
// its whole text shows; Finish shows it at once.
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;

    private UILabel mLabel;
    private string mFullText;
    private float mShown;

    public bool isActive
    {
        get { return mFullText != null && (int)mShown < mFullText.Length; }
    }

    public void ResetToBeginning()
    {
        mLabel = GetComponent<UILabel>();
        mFullText = mLabel != null ? mLabel.text : null;
        mShown = 0f;
        Show();
    }

    public void Finish()
    {
        if (mFullText == null) return;
        mShown = mFullText.Length;
        Show();
    }

    void Update()
    {
        if (!isActive) return;
        mShown += Time.deltaTime * charsPerSecond;
        Show();
    }

    private void Show()
    {
        if (mFullText == null) return;
        mLabel.text = mFullText.Substring(0, Mathf.Min((int)mShown, mFullText.Length));
    }
}
