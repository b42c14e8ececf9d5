/*
 * Shows one castle skin cell: a background sprite, the skin image and a focus halo, kept in step
 * with the skin data it holds.
 */
using UnityEngine;

/// <summary>
/// 主城皮肤列表 - 皮肤item类
/// </summary>
public class CastleSkinItem : MonoBehaviour
{
    /// <summary>
    /// 背景图片
    /// </summary>
    public UISprite baseSprite;

    /// <summary>
    /// 皮肤数据
    /// </summary>
    public SkinItem skinItem;

    /// <summary>
    /// 皮肤图
    /// </summary>
    public SpriteRenderer spriteRenderer;

    /// <summary>
    /// 当前选中状态高亮
    /// </summary>
    public UISprite halo;

    public void SetData(SkinItem skinItem, Sprite sprite, bool focus = false)
    {
        // Without either the data or the image, the cell falls back to the unknown background,
        // clears its data and image, and is shown unfocused whatever focus was passed.
        if (skinItem == null || sprite == null)
        {
            baseSprite.spriteName = "icon_skin_unknown";
            this.skinItem = null;
            spriteRenderer.sprite = null;
            Focus(false);
        }
        else
        {
            baseSprite.spriteName = "icon_skin_base";
            this.skinItem = skinItem;
            spriteRenderer.sprite = sprite;
            Focus(focus);
        }
    }

    public void Focus(bool focus)
    {
        Utils.SetActive(halo.gameObject, focus);
    }
}
