/*
 * Editor painter that stamps one of ten fixed obstacle patterns onto map tiles around an anchor
 * tile. OnGUI lets the user pick a pattern from a two-column grid and stores the zero-based choice
 * in style. Draw turns that choice into a pattern number through styleArr, GetDrawBlocStyleHandler
 * turns the number into a PrintStyle method, and that method is called with the anchor tile. Each
 * PrintStyle method builds neighbour coordinates for even or odd anchor rows, fetches each tile
 * through GetTileVo, and changes only tiles that CanPrintBlock accepts. A changed tile gets type
 * Block, a Mountain or Forest blockType and a camp1 of 0, 1 or 2, and keeps its camp.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MapBlockStylePainter : MapEditorPainter
{
    /// <summary>
    /// Zero-based index of the selected grid cell, updated by SelectionGrid in OnGUI. Draw reads
    /// styleArr at this index, so 0 selects pattern 1 and 9 selects pattern 10. It must stay below
    /// styleArr.Count, because the List indexer throws for an index out of range.
    /// </summary>
    private int style = 0;
    /// <summary>
    /// Pattern numbers in grid order. These are the values GetDrawBlocStyleHandler switches on, so
    /// an entry outside 1..10 would make Draw paint nothing.
    /// </summary>
    private List<int> styleArr;
    /// <summary>
    /// Grid labels built from styleArr, so position i shows "style" followed by styleArr[i].
    /// Because both share indexes, the grid index kept in style can be used directly on styleArr.
    /// </summary>
    string[] styleName;
    public MapBlockStylePainter()
    {

        // Fills the list with 1 through 10 in order. That order fixes which grid cell picks which
        // pattern.
        List<int> l = new List<int>();
        l.Add(1);
        l.Add(2);
        l.Add(3);
        l.Add(4);
        l.Add(5);
        l.Add(6);
        l.Add(7);
        l.Add(8);
        l.Add(9);
        l.Add(10);
        styleArr = l;
        // ConvertAll maps each number to its label (3 becomes "style3"), and ToArray gives the
        // string[] that SelectionGrid needs.
        styleName = styleArr.ConvertAll<string>(i => "style" + i).ToArray();
    }

    public override void OnGUI()
    {
        // Lays out the painter panel: a title, the style grid and two buttons, with 2-pixel gaps
        // between them.
        GUILayout.Space(2);
        GUILayout.Label("Block styles");
        GUILayout.Space(2);
        // SelectionGrid returns the clicked index, or the current one when nothing is clicked.
        // Writing it back keeps the selection across repaints. With ten labels and two columns the
        // grid is five rows tall.
        style = GUILayout.SelectionGrid(style, styleName, 2);
        GUILayout.Space(2);
        if (GUILayout.Button("生成中立区障碍"))
        {

        }
        if (GUILayout.Button("随机生成一版障碍(15%比例)，慎点"))
        {
        }
    }

    // 取得绘制block样式的回调
    private Action<MapTileVO> GetDrawBlocStyleHandler(int style)
    {
        // Maps a pattern number to the private method that paints it: 1 to 10 pick PrintStyle1 to
        // PrintStyle10, and any other value, including 0, leaves the handler null. The parameter
        // hides the style field, so the switch uses the number passed in, which Draw has already
        // looked up in styleArr rather than the raw grid index.
        Action<MapTileVO> _style_handler = null;
        switch (style)
        {
            case 1:
                //绘制障碍
                _style_handler = PrintStyle1;
                break;
            case 2:
                _style_handler = PrintStyle2;
                break;
            case 3:
                _style_handler = PrintStyle3;
                break;
            case 4:
                _style_handler = PrintStyle4;
                break;
            case 5:
                _style_handler = PrintStyle5;
                break;
            case 6:
                _style_handler = PrintStyle6;
                break;
            case 7:
                _style_handler = PrintStyle7;
                break;
            case 8:
                _style_handler = PrintStyle8;
                break;
            case 9:
                _style_handler = PrintStyle9;
                break;
            case 10:
                _style_handler = PrintStyle10;
                break;
            default:
                break;
        }

        // 将样式回调返回出去
        return _style_handler;
    }

    /// <summary>
    /// Paints the selected pattern with the given tile as anchor. Example: with the third grid cell
    /// selected, style is 2, styleArr[2] is 3, and PrintStyle3 runs on the tile. Only PrintStyle1
    /// edits the passed tile object directly; the other patterns fetch the anchor again by its
    /// coordinate.
    /// </summary>
    public override void Draw(MapTileVO tile)
    {
        // 选择的样式索引
        int styleId = styleArr[this.style];

        // 取得绘制block样式的回调
        Action<MapTileVO> styleHandler = this.GetDrawBlocStyleHandler(styleId);

        // The handler is null only for numbers outside 1..10, which reach the default case of the
        // switch; in that case nothing is painted.
        if (styleHandler != null)
        {
            // 调用回调，让Tile绘制某个样式
            styleHandler(tile);
        }
    }

    /// <summary>
    /// Pattern 1 makes three Mountain tiles: the anchor with camp1 0, one tile below it with camp1
    /// 2 and one above it with camp1 1. Six group A tiles then become Forest with camp1 1, and
    /// three group B tiles become Forest with camp1 0. The anchor is edited through vo itself, so
    /// it skips the 0..799 bounds check in GetTileVo; only the null and type test in CanPrintBlock
    /// apply to it.
    /// </summary>
    private void PrintStyle1(MapTileVO vo)
    {
        // y is read because its parity selects which set of row offsets is used below.
        int y = vo.coord.y;
        int x = vo.coord.x;
        // The anchor is painted first. GetBlockCamp is read before type changes, but for a Camp or
        // Block tile it returns vo.camp either way, so the camp stays the same.
        if (CanPrintBlock(vo))
        {
            int l = GetBlockCamp(vo);
            vo.type = MapTileType.Block;
            vo.camp = l;
            vo.blockType = MapBlockType.Mountain;
            vo.camp1 = 0;
        }

        // The branches only collect coordinates into these lists. Both lists are painted in the
        // loops at the end, after the branch has written its own Mountain tiles.
        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();

        // Row parity decides the neighbour offsets. On odd anchor rows, tiles in rows an odd
        // distance away sit one x lower: the Mountain with camp1 2 is (x+1, y+1) here and (x, y+1)
        // in the else branch. In C# a negative y gives y % 2 of -1, so it takes the else branch.
        if (y % 2 == 0)
        {
            // For anchor (10, 4) this is (11, 5). Outside 0..799 GetTileVo returns null and
            // CanPrintBlock skips the tile.
            Coord l1 = new Coord(x + 1, y + 1);
            MapTileVO v1 = GetTileVo(l1);

            // _
            //  _
            if (CanPrintBlock(v1))
            {
                int v2 = GetBlockCamp(v1);
                v1.type = MapTileType.Block;
                v1.camp = v2;
                v1.blockType = MapBlockType.Mountain;
                v1.camp1 = 2;
            }
            // For anchor (10, 4), group A is (10, 5), (9, 4), (11, 4), (10, 6), (12, 5) and (10,
            // 2).
            Coord l2 = new Coord(x, y + 1);
            l_a.Add(l2);
            Coord l3 = new Coord(x - 1, y);
            l_a.Add(l3);
            Coord l4 = new Coord(x, y - 1);
            l_b.Add(l4);
            // l_1 is not queued in a group. It is fetched below and becomes the Mountain with
            // camp1 1.
            Coord l_1 = new Coord(x + 1, y - 1);
            Coord l_2 = new Coord(x + 1, y);
            l_a.Add(l_2);
            Coord l5 = new Coord(x, y + 2);
            Coord l6 = new Coord(x + 2, y + 1);
            Coord l7 = new Coord(x, y - 2);
            l_a.Add(l5);
            l_a.Add(l6);
            l_a.Add(l7);
            // Group B reaches three rows up: for anchor (10, 4) it holds (10, 3), (11, 2) and (11,
            // 1). An anchor with y below 3 therefore loses some of these tiles to the bounds
            // check.
            Coord l8 = new Coord(x + 1, y - 2);
            Coord l9 = new Coord(x + 1, y - 3);
            l_b.Add(l8);
            l_b.Add(l9);
            MapTileVO v3 = GetTileVo(l_1);
            if (CanPrintBlock(v3))
            {
                v3.camp = GetBlockCamp(v3);
                v3.type = MapTileType.Block;
                v3.blockType = MapBlockType.Mountain;
                v3.camp1 = 1;
            }

        }
        else
        {
            // All odd-row coordinates are built first. l_a1 and l_b2 become Mountains with camp1 2
            // and 1, and the rest feed the groups. For anchor (10, 5), group A is (9, 6), (9, 5),
            // (11, 5), (10, 7), (11, 6) and (10, 3), and group B is (9, 4), (11, 3) and (10, 2).
            Coord l_a1 = new Coord(x, y + 1);
            Coord l_a2 = new Coord(x - 1, y + 1);
            Coord l_a3 = new Coord(x - 1, y);
            Coord l_b1 = new Coord(x - 1, y - 1);
            Coord l_b2 = new Coord(x, y - 1);
            Coord l_a4 = new Coord(x + 1, y);
            Coord l_a5 = new Coord(x, y + 2);
            Coord l_a6 = new Coord(x + 1, y + 1);
            Coord l_a7 = new Coord(x, y - 2);
            Coord l_b3 = new Coord(x + 1, y - 2);
            Coord l_b4 = new Coord(x, y - 3);
            MapTileVO v4 = GetTileVo(l_a1);
            if (CanPrintBlock(v4))
            {
                int v5 = GetBlockCamp(v4);
                v4.type = MapTileType.Block;
                v4.blockType = MapBlockType.Mountain;
                v4.camp = v5;
                v4.camp1 = 2;
            }

            MapTileVO v6 = GetTileVo(l_b2);
            if (CanPrintBlock(v6))
            {
                v6.camp = GetBlockCamp(v6);
                v6.type = MapTileType.Block;
                v6.blockType = MapBlockType.Mountain;
                v6.camp1 = 1;
            }
            l_a.Add(l_a2);
            l_a.Add(l_a3);
            l_a.Add(l_a4);
            l_a.Add(l_a5);
            l_a.Add(l_a6);
            l_a.Add(l_a7);
            l_b.Add(l_b1);
            l_b.Add(l_b3);
            l_b.Add(l_b4);
        }

        // A区
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        //  B区
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }
    }
    /// <summary>
    /// Pattern 2 writes one Mountain with camp1 2 directly, then four groups: A as Forest with
    /// camp1 0 (five tiles), B and C as Forest with camp1 1 (two tiles each, C holding the anchor),
    /// and D as Mountain with camp1 2 (two tiles). It spans rows y-3 to y+3, so anchors within
    /// three rows of 0 or 799 lose the edge tiles.
    /// </summary>
    private void PrintStyle2(MapTileVO vo)
    {
        int y = vo.coord.y;
        int x = vo.coord.x;

        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        List<Coord> l_c = new List<Coord>();
        List<Coord> l_d = new List<Coord>();
        // The anchor coordinate goes into group C. Unlike PrintStyle1, the anchor is fetched again
        // through GetTileVo and has to pass the bounds check.
        Coord l1 = new Coord(x, y);

        // For anchor (10, 4): A is (11, 7), (10, 5), (9, 4), (9, 2) and (10, 1); B is (10, 6) and
        // (11, 2); C is (10, 4) and (10, 3); D is (11, 5) and (10, 2); the direct Mountain is (11,
        // 3).
        if (y % 2 == 0)
        {
            Coord l2 = new Coord(x + 1, y + 3);
            Coord l3 = new Coord(x, y + 2);
            Coord l4 = new Coord(x, y + 1);
            Coord l5 = new Coord(x + 1, y + 1);
            Coord l6 = new Coord(x + 1, y);
            Coord l7 = new Coord(x + 1, y - 1);
            Coord l8 = new Coord(x, y - 1);
            Coord l9 = new Coord(x - 1, y);
            Coord l10 = new Coord(x - 1, y - 2);
            Coord l11 = new Coord(x, y - 2);
            Coord l_1 = new Coord(x + 1, y - 2);
            Coord l_2 = new Coord(x, y - 3);

            l_a.Add(l2);
            l_a.Add(l4);
            l_a.Add(l9);
            l_a.Add(l10);
            l_a.Add(l_2);
            l_b.Add(l3);
            l_b.Add(l_1);
            l_c.Add(l1);
            l_c.Add(l8);
            l_d.Add(l5);
            l_d.Add(l11);
            // This Mountain is written before the group loops. No group lists (x+1, y-1), so the
            // later loops leave it unchanged.
            MapTileVO v1 = GetTileVo(l7);
            if (CanPrintBlock(v1))
            {
                v1.camp = GetBlockCamp(v1);
                v1.type = MapTileType.Block;
                v1.blockType = MapBlockType.Mountain;
                v1.camp1 = 2;
            }
        }
        else
        {
            // For odd anchor (10, 5): A is (10, 8), (9, 6), (9, 5), (9, 3) and (9, 2); B is (10,
            // 7) and (11, 3); C is (10, 5) and (9, 4); D is (10, 6) and (10, 3); the direct
            // Mountain is (10, 4).
            Coord l1_1 = new Coord(x, y + 3);
            Coord l1_2 = new Coord(x, y + 2);
            Coord l1_3 = new Coord(x - 1, y + 1);
            // l_y is (x, y+1), the odd-row counterpart of the even-row l5. Group D turns it into
            // a Mountain with camp1 2.
            Coord l_y = new Coord(x, y + 1);
            Coord l_x = new Coord(x + 1, y);
            Coord l_y1 = new Coord(x, y - 1);
            Coord l_x1 = new Coord(x - 1, y - 1);
            Coord l_x2 = new Coord(x - 1, y);
            Coord l_x3 = new Coord(x - 1, y - 2);
            Coord l_y2 = new Coord(x, y - 2);
            Coord l_x4 = new Coord(x + 1, y - 2);
            Coord l_x5 = new Coord(x - 1, y - 3);

            l_a.Add(l1_1);
            l_a.Add(l1_3);
            l_a.Add(l_x2);
            l_a.Add(l_x3);
            l_a.Add(l_x5);
            l_b.Add(l1_2);
            l_b.Add(l_x4);
            l_c.Add(l1);
            l_c.Add(l_x1);
            l_d.Add(l_y);
            l_d.Add(l_y2);
            MapTileVO v = GetTileVo(l_y1);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 2;
            }
        }

        // A
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }

        // B
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        // C
        for (int i = 0; i < l_c.Count; i++)
        {
            Coord l = l_c[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        // D
        for (int i = 0; i < l_d.Count; i++)
        {
            Coord l = l_d[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 2;
            }
        }
    }
    /// <summary>
    /// Pattern 3 has no direct writes. It uses five groups: A as Forest with camp1 0 (four tiles),
    /// B as Forest with camp1 1 (three), C as Mountain with camp1 2 (three), D as Mountain with
    /// camp1 1 (the anchor and one more), and E as Forest with camp1 2 (one). That makes thirteen
    /// tiles in rows y-2 to y+2.
    /// </summary>
    private void PrintStyle3(MapTileVO vo)
    {
        int x = vo.coord.x;
        int y = vo.coord.y;
        Coord l1 = new Coord(x, y);

        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        List<Coord> l_c = new List<Coord>();
        List<Coord> l_d = new List<Coord>();
        List<Coord> l_e = new List<Coord>();
        // For anchor (10, 4): A is (11, 6), (9, 3), (10, 3) and (12, 3); B is (12, 6), (9, 4) and
        // (10, 5); C is (11, 5), (11, 4) and (11, 3); D is (10, 4) and (12, 5); E is (10, 2).
        if (y % 2 == 0)
        {
            Coord x2 = new Coord(x + 1, y + 2);

            Coord x3 = new Coord(x + 2, y + 2);
            Coord x4 = new Coord(x, y + 1);
            Coord x5 = new Coord(x + 1, y + 1);
            Coord x6 = new Coord(x + 2, y + 1);
            Coord x7 = new Coord(x - 1, y);
            Coord x8 = new Coord(x + 1, y);
            Coord x9 = new Coord(x - 1, y - 1);
            Coord x10 = new Coord(x, y - 1);
            Coord x11 = new Coord(x + 1, y - 1);
            Coord x12 = new Coord(x + 2, y - 1);
            Coord x13 = new Coord(x, y - 2);
            l_a.Add(x2);
            l_a.Add(x9);
            l_a.Add(x10);
            l_a.Add(x12);
            l_b.Add(x3);
            l_b.Add(x7);
            l_b.Add(x4);
            l_c.Add(x5);
            l_c.Add(x8);
            l_c.Add(x11);
            l_d.Add(l1);
            l_d.Add(x6);
            l_e.Add(x13);
        }
        else
        {
            // For odd anchor (10, 5): A is (11, 7), (8, 4), (9, 4) and (11, 4); B is (12, 7), (9,
            // 5) and (9, 6); C is (10, 6), (11, 5) and (10, 4); D is (10, 5) and (11, 6); E is
            // (10, 3). Rows y+2 and y-2 keep the even-row x values, and rows y±1 shift one lower.
            Coord y1 = new Coord(x + 1, y + 2);
            Coord y2 = new Coord(x + 2, y + 2);
            Coord y3 = new Coord(x - 1, y + 1);
            Coord y4 = new Coord(x, y + 1);
            Coord y5 = new Coord(x + 1, y + 1);
            Coord y6 = new Coord(x - 1, y);
            Coord y7 = new Coord(x + 1, y);
            Coord y8 = new Coord(x - 2, y - 1);
            Coord y9 = new Coord(x - 1, y - 1);
            Coord y10 = new Coord(x, y - 1);
            Coord y11 = new Coord(x + 1, y - 1);
            Coord y12 = new Coord(x, y - 2);
            l_a.Add(y1);
            l_a.Add(y8);
            l_a.Add(y9);
            l_a.Add(y11);
            l_b.Add(y2);
            l_b.Add(y6);
            l_b.Add(y3);
            l_c.Add(y4);
            l_c.Add(y7);
            l_c.Add(y10);
            l_d.Add(l1);
            l_d.Add(y5);
            l_e.Add(y12);
        }

        // A
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }

        // B
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        // C
        for (int i = 0; i < l_c.Count; i++)
        {
            Coord l = l_c[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 2;
            }
        }

        // D
        for (int i = 0; i < l_d.Count; i++)
        {
            Coord l = l_d[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 1;
            }
        }

        // E
        for (int i = 0; i < l_e.Count; i++)
        {
            Coord l = l_e[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 2;
            }
        }
    }
    /// <summary>
    /// Pattern 4 writes three Mountains inside the branch (camp1 0, 1 and 2), then group a as
    /// Forest with camp1 0 (the anchor and two more) and group b as Forest with camp1 2 (three
    /// tiles). All nine tiles lie within one row of the anchor, reaching two columns to the left.
    /// </summary>
    private void PrintStyle4(MapTileVO vo)
    {
        int x = vo.coord.x;
        int y = vo.coord.y;

        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        Coord l1 = new Coord(x, y);
        // For anchor (10, 4) the Mountains are (11, 5), (9, 4) and (10, 3), group a is (10, 4),
        // (11, 4) and (9, 3), and group b is (10, 5), (11, 3) and (8, 4). With x below 2, (x-2, y)
        // falls outside the bounds and is skipped.
        if (y % 2 == 0)
        {
            Coord x1 = new Coord(x, y + 1);
            Coord x2 = new Coord(x + 1, y + 1);
            Coord x3 = new Coord(x - 2, y);
            Coord x4 = new Coord(x - 1, y);
            Coord x5 = new Coord(x + 1, y);
            Coord x6 = new Coord(x - 1, y - 1);
            Coord x7 = new Coord(x, y - 1);
            Coord x8 = new Coord(x + 1, y - 1);

            l_a.Add(l1);
            l_a.Add(x5);
            l_a.Add(x6);
            l_b.Add(x1);
            l_b.Add(x8);
            l_b.Add(x3);

            MapTileVO v = GetTileVo(x2);
            // _
            //  _
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 0;
            }

            MapTileVO v1 = GetTileVo(x4);
            if (CanPrintBlock(v1))
            {
                v1.camp = GetBlockCamp(v1);
                v1.type = MapTileType.Block;
                v1.blockType = MapBlockType.Mountain;
                v1.camp1 = 1;
            }

            MapTileVO v2 = GetTileVo(x7);
            if (CanPrintBlock(v2))
            {
                v2.camp = GetBlockCamp(v2);
                v2.type = MapTileType.Block;
                v2.blockType = MapBlockType.Mountain;
                v2.camp1 = 2;
            }
        }
        else
        {
            // For odd anchor (10, 5) the Mountains are (10, 6), (9, 5) and (9, 4), group a is (10,
            // 5), (11, 5) and (8, 4), and group b is (9, 6), (10, 4) and (8, 5).
            Coord l_a1 = new Coord(x - 1, y + 1);
            Coord l_a2 = new Coord(x, y + 1);
            Coord l_a3 = new Coord(x - 2, y);
            Coord l_a4 = new Coord(x - 1, y);
            Coord l_a5 = new Coord(x + 1, y);
            Coord l_a6 = new Coord(x - 2, y - 1);
            Coord l_a7 = new Coord(x - 1, y - 1);
            Coord l_a8 = new Coord(x, y - 1);

            l_a.Add(l1);
            l_a.Add(l_a5);
            l_a.Add(l_a6);
            l_b.Add(l_a1);
            l_b.Add(l_a8);
            l_b.Add(l_a3);
            MapTileVO v = GetTileVo(l_a2);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 0;
            }

            MapTileVO v1 = GetTileVo(l_a4);
            if (CanPrintBlock(v1))
            {
                v1.camp = GetBlockCamp(v1);
                v1.type = MapTileType.Block;
                v1.blockType = MapBlockType.Mountain;
                v1.camp1 = 1;
            }

            MapTileVO v2 = GetTileVo(l_a7);
            if (CanPrintBlock(v2))
            {
                v2.camp = GetBlockCamp(v2);
                v2.type = MapTileType.Block;
                v2.blockType = MapBlockType.Mountain;
                v2.camp1 = 2;
            }
        }

        // a
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);

            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }

        // b
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 2;
            }
        }
    }
    /// <summary>
    /// Pattern 5 uses six groups and no direct writes: a makes the anchor a Mountain with camp1 1,
    /// b four Forest tiles with camp1 2, c four Forest tiles with camp1 0, d three Mountains with
    /// camp1 0, e two Forest tiles with camp1 1, and f one Mountain with camp1 2. That is fifteen
    /// tiles, reaching from x-3 to x+3 across rows y-2 to y+2.
    /// </summary>
    private void PrintStyle5(MapTileVO vo)
    {
        int x = vo.coord.x;
        int y = vo.coord.y;
        Coord l1 = new Coord(x, y);

        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        List<Coord> l_c = new List<Coord>();
        List<Coord> l_d = new List<Coord>();
        List<Coord> l_e = new List<Coord>();
        List<Coord> l_f = new List<Coord>();
        // For anchor (10, 4): b is (11, 6), (9, 3), (10, 3) and (11, 2); c is (8, 5), (7, 4), (11,
        // 4) and (13, 3); d is (8, 4), (9, 4) and (11, 3); e is (10, 5) and (11, 5); f is (12, 3).
        if (y % 2 == 0)
        {
            Coord x1 = new Coord(x + 1, y + 2);
            Coord x2 = new Coord(x - 2, y + 1);
            Coord x3 = new Coord(x, y + 1);
            Coord x4 = new Coord(x + 1, y + 1);
            Coord x5 = new Coord(x - 3, y);
            Coord x6 = new Coord(x - 2, y);
            Coord x7 = new Coord(x - 1, y);
            Coord x8 = new Coord(x + 1, y);
            Coord x9 = new Coord(x - 1, y - 1);
            Coord x10 = new Coord(x, y - 1);
            Coord x11 = new Coord(x + 1, y - 1);
            Coord x12 = new Coord(x + 2, y - 1);
            Coord x13 = new Coord(x + 3, y - 1);
            Coord x14 = new Coord(x + 1, y - 2);

            l_a.Add(l1);
            l_b.Add(x1);
            l_b.Add(x9);
            l_b.Add(x10);
            l_b.Add(x14);
            l_c.Add(x2);
            l_c.Add(x5);
            l_c.Add(x8);
            l_c.Add(x13);
            l_d.Add(x6);
            l_d.Add(x7);
            l_d.Add(x11);
            l_e.Add(x3);
            l_e.Add(x4);
            l_f.Add(x12);
        }
        else
        {
            // For odd anchor (10, 5), group c becomes (7, 6), (7, 5), (11, 5) and (12, 4). Only
            // the tiles in rows y±1 moved left by one; (x-3, y) and (x+1, y) stay put. With x
            // below 3, (x-3, y) is out of bounds and is skipped.
            Coord y1 = new Coord(x + 1, y + 2);
            Coord y2 = new Coord(x - 3, y + 1);
            Coord y3 = new Coord(x - 1, y + 1);
            Coord y4 = new Coord(x, y + 1);
            Coord y5 = new Coord(x - 3, y);
            Coord y6 = new Coord(x - 2, y);
            Coord y7 = new Coord(x - 1, y);
            Coord y8 = new Coord(x + 1, y);
            Coord y9 = new Coord(x - 2, y - 1);
            Coord y10 = new Coord(x - 1, y - 1);
            Coord y11 = new Coord(x, y - 1);
            Coord y12 = new Coord(x + 1, y - 1);
            Coord y13 = new Coord(x + 2, y - 1);
            Coord y14 = new Coord(x + 1, y - 2);

            l_a.Add(l1);
            l_b.Add(y1);
            l_b.Add(y9);
            l_b.Add(y10);
            l_b.Add(y14);
            l_c.Add(y2);
            l_c.Add(y5);
            l_c.Add(y8);
            l_c.Add(y13);
            l_d.Add(y6);
            l_d.Add(y7);
            l_d.Add(y11);
            l_e.Add(y3);
            l_e.Add(y4);
            l_f.Add(y12);
        }

        //a
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 1;
            }
        }

        //b
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 2;
            }
        }

        //c
        for (int i = 0; i < l_c.Count; i++)
        {
            Coord l = l_c[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }

        //d
        for (int i = 0; i < l_d.Count; i++)
        {
            Coord l = l_d[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 0;
            }
        }

        //e
        for (int i = 0; i < l_e.Count; i++)
        {
            Coord l = l_e[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        //f
        for (int i = 0; i < l_f.Count; i++)
        {
            Coord l = l_f[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 2;
            }
        }
    }
    /// <summary>
    /// Pattern 6 uses six groups: a makes three Mountains with camp1 1 including the anchor, b four
    /// Forest tiles with camp1 0, c four Forest tiles with camp1 2, d one Mountain with camp1 0, e
    /// two Forest tiles with camp1 1, and f one Mountain with camp1 2. The fifteen tiles span rows
    /// y-2 to y+3 and columns x-2 to x+3.
    /// </summary>
    private void PrintStyle6(MapTileVO vo)
    {
        int x = vo.coord.x;
        int y = vo.coord.y;

        Coord l1 = new Coord(x, y);
        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        List<Coord> l_c = new List<Coord>();
        List<Coord> l_d = new List<Coord>();
        List<Coord> l_e = new List<Coord>();
        List<Coord> l_f = new List<Coord>();
        // For anchor (10, 4): a is (10, 4), (9, 3) and (10, 5); b is (9, 7), (11, 4), (11, 3) and
        // (10, 2); c is (8, 6), (13, 6), (13, 5) and (13, 4); d is (11, 5); e is (8, 4) and (9,
        // 4); f is (10, 3).
        if (y % 2 == 0)
        {
            Coord x1 = new Coord(x - 1, y + 3);
            Coord x2 = new Coord(x - 2, y + 2);
            Coord x3 = new Coord(x + 3, y + 2);
            Coord x4 = new Coord(x + 3, y + 1);
            Coord x5 = new Coord(x + 3, y);
            Coord x6 = new Coord(x, y + 1);
            Coord x7 = new Coord(x + 1, y + 1);
            Coord x8 = new Coord(x - 2, y);
            Coord x9 = new Coord(x - 1, y);
            Coord x10 = new Coord(x + 1, y);
            Coord x11 = new Coord(x - 1, y - 1);
            Coord x12 = new Coord(x, y - 1);
            // x13 is (x+1, y-1), the even-row counterpart of the odd-row y13. Group b writes
            // Forest with camp1 0 there.
            Coord x13 = new Coord(x + 1, y - 1);
            Coord x14 = new Coord(x, y - 2);
            l_a.Add(l1);
            l_a.Add(x11);
            l_a.Add(x6);
            l_b.Add(x1);
            l_b.Add(x10);
            l_b.Add(x13);
            l_b.Add(x14);
            l_c.Add(x2);
            l_c.Add(x3);
            l_c.Add(x4);
            l_c.Add(x5);
            l_d.Add(x7);
            l_e.Add(x8);
            l_e.Add(x9);
            l_f.Add(x12);
        }
        else
        {
            // For odd anchor (10, 5): a is (10, 5), (8, 4) and (9, 6); b is (8, 8), (11, 5), (10,
            // 4) and (10, 3); c is (8, 7), (13, 7), (12, 6) and (13, 5); d is (10, 6); e is (8, 5)
            // and (9, 5); f is (9, 4).
            Coord y1 = new Coord(x - 2, y + 3);
            Coord y2 = new Coord(x - 2, y + 2);
            Coord y3 = new Coord(x + 3, y + 2);
            Coord y4 = new Coord(x + 2, y + 1);
            Coord y5 = new Coord(x + 3, y);
            Coord y6 = new Coord(x - 1, y + 1);
            Coord y7 = new Coord(x, y + 1);
            Coord y8 = new Coord(x - 2, y);
            Coord y9 = new Coord(x - 1, y);
            Coord y10 = new Coord(x + 1, y);
            Coord y11 = new Coord(x - 2, y - 1);
            Coord y12 = new Coord(x - 1, y - 1);
            Coord y13 = new Coord(x, y - 1);
            Coord y14 = new Coord(x, y - 2);
            l_a.Add(l1);
            l_a.Add(y11);
            l_a.Add(y6);
            l_b.Add(y1);
            l_b.Add(y10);
            l_b.Add(y13);
            l_b.Add(y14);
            l_c.Add(y2);
            l_c.Add(y3);
            l_c.Add(y4);
            l_c.Add(y5);
            l_d.Add(y7);
            l_e.Add(y8);
            l_e.Add(y9);
            l_f.Add(y12);
        }

        //a
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 1;
            }
        }

        // b
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }

        //c
        for (int i = 0; i < l_c.Count; i++)
        {
            Coord l = l_c[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 2;
            }
        }

        //d
        for (int i = 0; i < l_d.Count; i++)
        {
            Coord l = l_d[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 0;
            }
        }

        //e
        for (int i = 0; i < l_e.Count; i++)
        {
            Coord l = l_e[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        //f
        for (int i = 0; i < l_f.Count; i++)
        {
            Coord l = l_f[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 2;
            }
        }
    }
    /// <summary>
    /// Pattern 7 uses five groups: a makes two Mountains with camp1 1 (the anchor and the tile
    /// below it), b five Forest tiles with camp1 0, c one Mountain with camp1 0, d one Forest tile
    /// with camp1 1, and e four Forest tiles with camp1 2. The thirteen tiles span rows y-2 to y+1.
    /// </summary>
    private void PrintStyle7(MapTileVO vo)
    {
        int x = vo.coord.x;
        int y = vo.coord.y;
        Coord l1 = new Coord(x, y);

        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        List<Coord> l_c = new List<Coord>();
        List<Coord> l_d = new List<Coord>();
        List<Coord> l_e = new List<Coord>();
        // For anchor (10, 4): a is (10, 4) and (10, 5); b is (9, 5), (8, 4), (12, 3), (10, 2) and
        // (11, 3); c is (11, 5); d is (9, 4); e is (11, 4), (10, 3), (12, 2) and (12, 5).
        if (y % 2 == 0)
        {
            Coord x1 = new Coord(x - 1, y + 1);
            Coord x2 = new Coord(x, y + 1);
            Coord x3 = new Coord(x + 1, y + 1);
            Coord x4 = new Coord(x + 2, y + 1);
            Coord x5 = new Coord(x - 2, y);
            Coord x6 = new Coord(x - 1, y);
            Coord x7 = new Coord(x + 1, y);
            Coord x8 = new Coord(x, y - 1);
            Coord x9 = new Coord(x + 1, y - 1);
            Coord x10 = new Coord(x + 2, y - 1);
            Coord x11 = new Coord(x, y - 2);
            Coord x12 = new Coord(x + 2, y - 2);
            l_a.Add(l1);
            l_a.Add(x2);
            l_b.Add(x1);
            l_b.Add(x5);
            l_b.Add(x10);
            l_b.Add(x11);
            l_c.Add(x3);
            // x9 joins group b after a group c entry. That changes nothing, because each list is
            // painted in its own loop, and only the order of the loops decides which write is
            // last.
            l_b.Add(x9);
            l_d.Add(x6);
            l_e.Add(x7);
            l_e.Add(x8);
            l_e.Add(x12);
            l_e.Add(x4);
        }
        else
        {
            // For odd anchor (10, 5): a is (10, 5) and (9, 6); b is (8, 6), (8, 5), (11, 4), (10,
            // 3) and (10, 4); c is (10, 6); d is (9, 5); e is (11, 5), (9, 4), (12, 3) and (11,
            // 6).
            Coord y1 = new Coord(x - 2, y + 1);
            Coord y2 = new Coord(x - 1, y + 1);
            Coord y3 = new Coord(x, y + 1);
            Coord y4 = new Coord(x + 1, y + 1);
            Coord y5 = new Coord(x - 2, y);
            Coord y6 = new Coord(x - 1, y);
            Coord y7 = new Coord(x + 1, y);
            Coord y8 = new Coord(x - 1, y - 1);
            Coord y9 = new Coord(x, y - 1);
            Coord y10 = new Coord(x + 1, y - 1);
            Coord y11 = new Coord(x, y - 2);
            Coord y12 = new Coord(x + 2, y - 2);

            l_a.Add(l1);
            l_a.Add(y2);
            l_b.Add(y1);
            l_b.Add(y5);
            l_b.Add(y10);
            l_b.Add(y11);
            l_c.Add(y3);
            // As in the even branch, adding y9 to group b late only changes its position inside b,
            // and b is painted in a single loop.
            l_b.Add(y9);
            l_d.Add(y6);
            l_e.Add(y7);
            l_e.Add(y8);
            l_e.Add(y12);
            l_e.Add(y4);
        }

        //a
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 1;
            }
        }

        //b
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }

        //c
        for (int i = 0; i < l_c.Count; i++)
        {
            Coord l = l_c[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 0;
            }
        }

        //d
        for (int i = 0; i < l_d.Count; i++)
        {
            Coord l = l_d[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        //e
        for (int i = 0; i < l_e.Count; i++)
        {
            Coord l = l_e[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 2;
            }
        }
    }
    /// <summary>
    /// Pattern 8 uses five groups: a makes three Mountains with camp1 0 including the anchor, b
    /// five Forest tiles with camp1 0, c two Mountains with camp1 1, d one Mountain with camp1 2,
    /// and e four Forest tiles with camp1 2. The fifteen tiles span rows y-2 to y+3.
    /// </summary>
    private void PrintStyle8(MapTileVO vo)
    {
        int x = vo.coord.x;
        int y = vo.coord.y;

        Coord l1 = new Coord(x, y);
        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        List<Coord> l_c = new List<Coord>();
        List<Coord> l_d = new List<Coord>();
        List<Coord> l_e = new List<Coord>();
        // For anchor (10, 4): a is (10, 4), (12, 6) and (10, 5); b is (8, 7), (8, 6), (11, 6),
        // (11, 5) and (11, 4); c is (9, 7) and (9, 4); d is (12, 5); e is (13, 5), (10, 3), (11,
        // 2) and (11, 3).
        if (y % 2 == 0)
        {
            Coord x1 = new Coord(x - 2, y + 3);
            Coord x2 = new Coord(x - 1, y + 3);
            Coord x3 = new Coord(x - 2, y + 2);
            Coord x4 = new Coord(x + 1, y + 2);
            Coord x5 = new Coord(x + 2, y + 2);
            Coord x6 = new Coord(x, y + 1);
            Coord x7 = new Coord(x + 1, y + 1);
            Coord x8 = new Coord(x + 2, y + 1);
            Coord x9 = new Coord(x + 3, y + 1);
            Coord x10 = new Coord(x - 1, y);
            Coord x11 = new Coord(x + 1, y);
            Coord x12 = new Coord(x, y - 1);
            Coord x13 = new Coord(x + 1, y - 1);
            Coord x14 = new Coord(x + 1, y - 2);

            l_a.Add(l1);
            l_a.Add(x5);
            l_a.Add(x6);
            l_b.Add(x1);
            l_b.Add(x3);
            l_b.Add(x4);
            l_b.Add(x7);
            l_b.Add(x11);
            l_c.Add(x2);
            l_c.Add(x10);
            l_d.Add(x8);
            l_e.Add(x9);
            l_e.Add(x12);
            l_e.Add(x14);
            l_e.Add(x13);
        }
        else
        {
            // On odd rows, row y+3 starts at x-3. For anchor (2, 5) that is (-1, 8): GetTileVo
            // returns null, and the rest of the pattern is still painted.
            Coord y1 = new Coord(x - 3, y + 3);
            Coord y2 = new Coord(x - 2, y + 3);
            Coord y3 = new Coord(x - 2, y + 2);
            Coord y4 = new Coord(x + 1, y + 2);
            Coord y5 = new Coord(x + 2, y + 2);
            Coord y6 = new Coord(x - 1, y + 1);
            Coord y7 = new Coord(x, y + 1);
            Coord y8 = new Coord(x + 1, y + 1);
            Coord y9 = new Coord(x + 2, y + 1);
            Coord y10 = new Coord(x - 1, y);
            Coord y11 = new Coord(x + 1, y);
            Coord y12 = new Coord(x - 1, y - 1);
            Coord y13 = new Coord(x, y - 1);
            Coord y14 = new Coord(x + 1, y - 2);

            l_a.Add(l1);
            l_a.Add(y5);
            l_a.Add(y6);
            l_b.Add(y1);
            l_b.Add(y3);
            l_b.Add(y4);
            l_b.Add(y7);
            l_b.Add(y11);
            l_c.Add(y2);
            l_c.Add(y10);
            l_d.Add(y8);
            l_e.Add(y9);
            l_e.Add(y12);
            l_e.Add(y14);
            l_e.Add(y13);
        }

        //a
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 0;
            }
        }

        //b
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }

        //c
        for (int i = 0; i < l_c.Count; i++)
        {
            Coord l = l_c[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 1;
            }
        }

        //d
        for (int i = 0; i < l_d.Count; i++)
        {
            Coord l = l_d[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 2;
            }
        }

        //e
        for (int i = 0; i < l_e.Count; i++)
        {
            Coord l = l_e[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 2;
            }
        }
    }
    /// <summary>
    /// Pattern 9 uses six groups: a makes the anchor a Mountain with camp1 1, b one Mountain with
    /// camp1 2 four rows below, c two Forest tiles with camp1 2, d six Forest tiles with camp1 1, e
    /// one Mountain with camp1 0, and f one Forest tile with camp1 0. The twelve tiles span rows
    /// y-1 to y+4, so anchors with y above 795 lose the tile in b.
    /// </summary>
    private void PrintStyle9(MapTileVO vo)
    {
        int x = vo.coord.x;
        int y = vo.coord.y;

        Coord l1 = new Coord(x, y);
        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        List<Coord> l_c = new List<Coord>();
        List<Coord> l_d = new List<Coord>();
        List<Coord> l_e = new List<Coord>();
        List<Coord> l_f = new List<Coord>();
        // For anchor (10, 4): b is (11, 8); c is (11, 7) and (9, 4); d is (12, 7), (8, 6), (8, 5),
        // (11, 5), (10, 3) and (11, 3); e is (10, 5); f is (11, 4).
        if (y % 2 == 0)
        {
            Coord x1 = new Coord(x + 1, y + 4);
            Coord x2 = new Coord(x + 1, y + 3);
            Coord x3 = new Coord(x + 2, y + 3);
            Coord x4 = new Coord(x - 2, y + 2);
            Coord x5 = new Coord(x - 2, y + 1);
            Coord x6 = new Coord(x, y + 1);
            Coord x7 = new Coord(x + 1, y + 1);
            Coord x8 = new Coord(x - 1, y);
            Coord x9 = new Coord(x + 1, y);
            Coord x10 = new Coord(x, y - 1);
            Coord x11 = new Coord(x + 1, y - 1);

            l_a.Add(l1);
            l_b.Add(x1);
            l_c.Add(x2);
            l_d.Add(x3);
            l_d.Add(x4);
            l_d.Add(x5);
            l_d.Add(x7);
            // x8 joins group c after several group d entries. Each list is painted whole in its
            // own loop, so this order does not matter.
            l_c.Add(x8);
            l_d.Add(x10);
            l_d.Add(x11);
            l_e.Add(x6);
            l_f.Add(x9);
        }
        else
        {
            // On odd rows, row y+4 keeps (x+1, y+4) because it is an even distance away. Rows y+3,
            // y+1 and y-1 move one column left; (x-2, y+2) keeps its column.
            Coord y1 = new Coord(x + 1, y + 4);
            Coord y2 = new Coord(x, y + 3);
            Coord y3 = new Coord(x + 1, y + 3);
            Coord y4 = new Coord(x - 2, y + 2);
            Coord y5 = new Coord(x - 3, y + 1);
            Coord y6 = new Coord(x - 1, y + 1);
            Coord y7 = new Coord(x, y + 1);
            Coord y8 = new Coord(x - 1, y);
            Coord y9 = new Coord(x + 1, y);
            Coord y10 = new Coord(x - 1, y - 1);
            Coord y11 = new Coord(x, y - 1);
            l_a.Add(l1);
            l_b.Add(y1);
            l_c.Add(y2);
            l_d.Add(y3);
            l_d.Add(y4);
            l_d.Add(y5);
            l_d.Add(y7);
            l_c.Add(y8);
            l_d.Add(y10);
            l_d.Add(y11);
            l_e.Add(y6);
            l_f.Add(y9);
        }

        //a
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 1;
            }
        }

        //b
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 2;
            }
        }

        //c
        for (int i = 0; i < l_c.Count; i++)
        {
            Coord l = l_c[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 2;
            }
        }

        //d
        for (int i = 0; i < l_d.Count; i++)
        {
            Coord l = l_d[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        //e
        for (int i = 0; i < l_e.Count; i++)
        {
            Coord l = l_e[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Mountain;
                v.camp1 = 0;
            }
        }

        //f
        for (int i = 0; i < l_f.Count; i++)
        {
            Coord l = l_f[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }
    }
    /// <summary>
    /// Pattern 10 is the only pattern with no Mountain tile. Its eight tiles, all Forest, lie
    /// within one row of the anchor: group a has camp1 0 (the anchor and three more), b has camp1 1
    /// (two) and c has camp1 2 (two).
    /// </summary>
    private void PrintStyle10(MapTileVO vo)
    {
        int x = vo.coord.x;
        int y = vo.coord.y;

        Coord l1 = new Coord(x, y);
        List<Coord> l_a = new List<Coord>();
        List<Coord> l_b = new List<Coord>();
        List<Coord> l_c = new List<Coord>();
        // For anchor (10, 4): a is (10, 4), (10, 5), (11, 3) and (12, 3); b is (11, 5) and (9, 4);
        // c is (11, 4) and (10, 3).
        if (y % 2 == 0)
        {
            Coord x1 = new Coord(x, y + 1);
            Coord x2 = new Coord(x + 1, y + 1);
            Coord x3 = new Coord(x - 1, y);
            Coord x4 = new Coord(x + 1, y);
            Coord x5 = new Coord(x, y - 1);
            Coord x6 = new Coord(x + 1, y - 1);
            Coord x7 = new Coord(x + 2, y - 1);

            l_a.Add(l1);
            l_a.Add(x1);
            l_a.Add(x6);
            l_a.Add(x7);
            l_b.Add(x2);
            l_b.Add(x3);
            l_c.Add(x4);
            l_c.Add(x5);
        }
        else
        {
            // For odd anchor (10, 5): a is (10, 5), (9, 6), (10, 4) and (11, 4); b is (10, 6) and
            // (9, 5); c is (11, 5) and (9, 4). Rows y±1 sit one column left, and row y is
            // unchanged.
            Coord y1 = new Coord(x - 1, y + 1);
            Coord y2 = new Coord(x, y + 1);
            Coord y3 = new Coord(x - 1, y);
            Coord y4 = new Coord(x + 1, y);
            Coord y5 = new Coord(x - 1, y - 1);
            Coord y6 = new Coord(x, y - 1);
            Coord y7 = new Coord(x + 1, y - 1);
            l_a.Add(l1);
            l_a.Add(y1);
            l_a.Add(y6);
            l_a.Add(y7);
            l_b.Add(y2);
            l_b.Add(y3);
            l_c.Add(y4);
            l_c.Add(y5);

        }

        //a
        for (int i = 0; i < l_a.Count; i++)
        {
            Coord l = l_a[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 0;
            }
        }

        //b
        for (int i = 0; i < l_b.Count; i++)
        {
            Coord l = l_b[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 1;
            }
        }

        //c
        for (int i = 0; i < l_c.Count; i++)
        {
            Coord l = l_c[i];
            MapTileVO v = GetTileVo(l);
            if (CanPrintBlock(v))
            {
                v.camp = GetBlockCamp(v);
                v.type = MapTileType.Block;
                v.blockType = MapBlockType.Forest;
                v.camp1 = 2;
            }
        }
    }



    /// <summary>
    /// Returns the tile's camp when its type is Camp or Block, and 0 for any other type. In this
    /// class it is called only after CanPrintBlock has passed, so it returns the existing camp and
    /// each write keeps the tile's camp. vo must not be null, since its type is read without a
    /// check.
    /// </summary>
    private int GetBlockCamp(MapTileVO vo)
    {
        if (vo.type == MapTileType.Camp)
        {
            return vo.camp;
        }
        else if (vo.type == MapTileType.Block)
        {
            return vo.camp;
        }
        return 0;
    }

    // 障碍可以放置在哪些格子上
    private bool CanPrintBlock(MapTileVO vo)
    {
        // Every write in the patterns is guarded by this test. A null tile, which GetTileVo
        // returns outside the bounds, is refused, and only Camp or Block tiles pass, so tiles of
        // other types are never turned into obstacles. Because Block passes, painting over
        // existing obstacles replaces their blockType and camp1.
        if (vo == null) return false;
        return vo.type == MapTileType.Camp || vo.type == MapTileType.Block;
    }

    /// <summary>
    /// Both coordinates must be between 0 and 799 inclusive; otherwise null is returned without
    /// asking the proxy. For example, from anchor (0, 4), the tile (-1, 4) gets null and is
    /// skipped. Inside the range, the tile comes from App.ProxyMgr.MapProxy.GetTile, called with
    /// null as its second argument.
    /// </summary>
    private MapTileVO GetTileVo(Coord c)
    {
        MapTileVO v = null;
        if (c.x >= 0 && c.x < 800 && c.y >= 0 && c.y < 800)
        {
            v = App.ProxyMgr.MapProxy.GetTile(c, null);
        }
        return v;
    }

    /// <summary>
    /// Public nested data holder pairing an x, y coordinate with an integer block_type, with no
    /// behaviour of its own.
    /// </summary>
    public class BlockConfig
    {
        public int x;
        public int y;
        public int block_type;
    }
}
