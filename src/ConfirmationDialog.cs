/*
 * Works like the tip dialog, but scans the message text for coordinate pairs such as (320,40) and
 * wraps them as clickable links. Init must run first to hook label clicks to OnMsgClicked. A click
 * on a link decodes the coordinate and focuses the map there, and any click on the label closes
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class ConfirmationDialog : GUIDialog
{
    public UILabel lblConfirm;
    public UILabel lbBtn;
    public GameObject flag;

    private Action callback;

    public void Init()
    {
        UIEventListener.Get(lblConfirm.gameObject).onClick = OnMsgClicked;
    }

    /// <summary>
    /// 提示框，只有一个确认按钮(按钮文字为【确定】，无回调)
    /// </summary>
    /// <param name="confirmation"></param>
    public void SetData(string confirmation)
    {
        lbBtn.gameObject.SetActive(false);
        flag.SetActive(true);
        lblConfirm.text = Analysis(confirmation);
    }

    /// <summary>
    /// 提示框，确认按钮按钮文字为【确认】，且有回调
    /// </summary>
    /// <param name="confirmation"></param>
    /// <param name="cb"></param>
    public void SetData(string confirmation, Action cb)
    {
        callback = cb;
        lbBtn.gameObject.SetActive(false);
        flag.SetActive(true);
        lblConfirm.text = Analysis(confirmation);
    }

    /// <summary>
    /// 提示框，确认按钮按钮文字为【自定义】，且有回调
    /// </summary>
    /// <param name="confirmation"></param>
    /// <param name="cb"></param>
    public void SetData(string confirmation, string btnStr, Action cb)
    {
        callback = cb;
        lblConfirm.text = Analysis(confirmation);
        lbBtn.gameObject.SetActive(true);

        lbBtn.text = btnStr;
        flag.SetActive(false);
    }

    /// <summary>
    /// The pattern matches an opening parenthesis, digits, one non-word character, more digits and
    /// a closing parenthesis.
    /// </summary>
    private string Analysis(string rich_text)
    {
        // 本次正则，暂时先处理  “(数字,数字)” 格式文本
        string pattern = "\\({1}\\d+\\W{1}\\d+\\){1}";

        // 先从原文本【rich_text】中，找符合要求的子段
        MatchCollection matchCollect = Regex.Matches(rich_text, pattern);
        if (matchCollect.Count != 0)
        {
            // 对每个子段，进行【2维数字】提取
            string num_pattern = "\\b\\d{1,4}\\b";
            MatchCollection numCollect;
            HashSet<string> replaced = new HashSet<string>();
            // string.Replace swaps every copy of a distinct match at once, so the set skips later
            // identical matches that would otherwise wrap an already wrapped link again.
            foreach (Match item in matchCollect)
            {
                // 相同子段已全部替换过
                if (replaced.Contains(item.Value))
                {
                    continue;
                }

                // 只接受恰好含两个数字的子段
                numCollect = Regex.Matches(item.Value, num_pattern);
                // A match that fails the checks below stops the loop, leaving it and all later
                // matches unlinked. A number longer than four digits gives fewer than two hits.
                if (numCollect.Count != 2)
                {
                    break;
                }

                // 接受 0 ~ 799坐标格式
                int num_x = System.Convert.ToInt32(numCollect[0].Value);
                int num_y = System.Convert.ToInt32(numCollect[1].Value);
                if (num_x < 0 || num_y < 0 || num_x > 799 || num_y > 799)
                {
                    break;
                }

                // url_text格式 3200040
                string url_text = "[u][00FF00FF][url=" + (num_x * 10000 + num_y).ToString() + "]" + item.Value + "[/url][-][/u]";

                // 将子段替换
                rich_text = rich_text.Replace(item.Value, url_text);
                replaced.Add(item.Value);
            }
        }
        return rich_text;
    }

    private void OnMsgClicked(GameObject go)
    {
        // A click with no link under the last touch gives null or empty here, which skips straight
        // to closing.
        string url_str = lblConfirm.GetUrlAtPosition(UICamera.lastWorldPosition);
        if (!string.IsNullOrEmpty(url_str))
        {
            // 解析坐标
            int num = Convert.ToInt32(url_str);
            // Reverses the packing by integer division and remainder: 3200040 gives x 320 and y
            // 40.
            Coord pos = new Coord(UnityEngine.Mathf.FloorToInt(num / 10000), UnityEngine.Mathf.FloorToInt(num % 10000));
            if (App.SceneMgr.IsInMapScene)
            {
                // At Lod1 the view first switches to Lod0 on the coordinate and highlights only in
                // the completion callback. Otherwise it moves and highlights at once.
                if (MapView.Current.State == MapView.LodState.Lod1)
                {
                    MapView.Current.SwithToLod0ByCoord(pos, delegate()
                    {
                        MapView.Current.ShowHighLight(pos);
                    });
                }
                else
                {
                    MapView.Current.MoveTo(pos);
                    MapView.Current.ShowHighLight(pos);
                }
            }
            else
            {
                // Outside the map scene, the scene switch carries a FocusOnTile request for the
                // coordinate and highlights it in the callback passed to the switch.
                GameUtils.SwitchToMapScene(new SceneMap.EnterArg()
                {
                    action = SceneMap.EnterArg.Action.FocusOnTile,
                    coord = pos,
                }, null, delegate()
                {
                    MapView.Current.ShowHighLight(pos);
                });
            }
        }
        CloseSelf();
    }

    public void OnConfirmClick()
    {
        CloseSelf();
        if (callback != null)
        {
            callback();
        }
    }
}
