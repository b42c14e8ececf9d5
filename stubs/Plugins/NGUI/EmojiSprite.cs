// Stand-in for the emoji extension of NGUI's label (the component a UILabel reaches through
// emojiSprite): it keeps the filter that decides which emoji sequences are shown; nothing is drawn.
using UnityEngine;

public class EmojiSprite : MonoBehaviour
{
    public delegate bool EmojiFilter(string name, int type, string text);

    public EmojiFilter emojiFilter;
}
