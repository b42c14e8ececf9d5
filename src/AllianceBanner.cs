/*
 * Draws an alliance flag from three stacked sprites: shape, pattern and symbol. Each layer has a
 * sprite index and a color index into the shared palette. A flag is stored as six dash-separated
 * integers in the order shape, shape color, pattern, pattern color, symbol, symbol color.
 * SetFlagStr parses that string into the fields and Flush repaints everything, while GetFlagStr
 * writes the current fields back out in the same order. The index properties repaint only their
 * own layer when the value changes. Pattern sprite names depend on both the pattern and the shape
 * index.
 */
using UnityEngine;
using System;

public class AllianceBanner : MonoBehaviour
{
    public UISprite sprShape;
    public UISprite sprPattern;
    public UISprite sprSymbol;

    private int shapeIdx = 0;
    private int shapeColorIdx = 0;
    private int patternIdx = 0;
    private int patternColorIdx = 0;
    private int symbolIdx = 0;
    private int symbolColorIdx = 0;

    /// <summary>
    /// Palette shared by all three layers. Every color index looks up this twelve-entry array, so
    /// valid color indices run from 0 to 11.
    /// </summary>
    public static Color[] colors = new Color[]
    {
        new Color(255 / 255f, 252 / 255f, 219 / 255f),
        new Color(255 / 255f, 204 / 255f, 0 / 255f),
        new Color(255 / 255f, 102 / 255f, 0 / 255f),
        new Color(106 / 255f, 57 / 255f, 6 / 255f),
        new Color(139 / 255f, 6 / 255f, 0 / 255f),
        new Color(209 / 255f, 0 / 255f, 213 / 255f),
        new Color(98 / 255f, 0 / 255f, 227 / 255f),
        new Color(42 / 255f, 50 / 255f, 123 / 255f),
        new Color(10 / 255f, 128 / 255f, 140 / 255f),
        new Color(10 / 255f, 140 / 255f, 90 / 255f),
        new Color(0 / 255f, 255 / 255f, 18 / 255f),
        new Color(26 / 255f, 28 / 255f, 35 / 255f)
    };

    /// <summary>
    /// Number of variants per layer. These are read only as upper bounds in GetRandomizedFlagStr.
    /// </summary>
    public int shapeCount = 5;
    public int patternCount = 9;
    public int symbolCount = 22;

    public int ShapeIdx
    {
        get
        {
            return shapeIdx;
        }

        set
        {
            // An equal value returns early, so assigning the current index leaves the sprites
            // untouched.
            if (shapeIdx == value)
            {
                return;
            }
            shapeIdx = value;
            sprShape.spriteName = GetShapeSprName(shapeIdx);
            // The pattern sprite name embeds the shape index, so it is rebuilt here to match the
            // new shape.
            sprPattern.spriteName = GetPatternSprName(shapeIdx, patternIdx);
        }
    }

    public int ShapeColorIdx
    {
        get
        {
            return shapeColorIdx;
        }

        set
        {
            if (value == shapeColorIdx)
            {
                return;
            }
            shapeColorIdx = value;
            sprShape.color = colors[shapeColorIdx];
        }
    }

    public int PatternIdx
    {
        get
        {
            return patternIdx;
        }

        set
        {
            if (patternIdx == value)
            {
                return;
            }
            patternIdx = value;
            // Uses the current shapeIdx, so shape index 1 with pattern index 3 gives pattern_4_2.
            sprPattern.spriteName = GetPatternSprName(shapeIdx, patternIdx);
        }
    }

    public int PatternColorIdx
    {
        get
        {
            return patternColorIdx;
        }

        set
        {
            if (patternColorIdx == value)
            {
                return;
            }
            patternColorIdx = value;
            sprPattern.color = colors[patternColorIdx];
        }
    }

    public int SymbolIdx
    {
        get
        {
            return symbolIdx;
        }

        set
        {
            if (symbolIdx == value)
            {
                return;
            }
            symbolIdx = value;
            sprSymbol.spriteName = GetSymbolSprName(symbolIdx);
        }
    }

    public int SymbolColorIdx
    {
        get
        {
            return symbolColorIdx;
        }

        set
        {
            if (symbolColorIdx == value)
            {
                return;
            }
            symbolColorIdx = value;
            sprSymbol.color = colors[symbolColorIdx];
        }
    }

    /// <summary>
    /// Indices are zero-based and sprite names are one-based: shape index 2 gives shape_3.
    /// </summary>
    public static string GetShapeSprName(int shapeIdx)
    {
        return "shape_" + (shapeIdx + 1);
    }

    public static string GetPatternSprName(int shapeIdx, int patternIdx)
    {
        // Pattern art is per shape: pattern index 0 on shape index 4 gives pattern_1_5.
        return "pattern_" + (patternIdx + 1) + "_" + (shapeIdx + 1);
    }

    public static string GetSymbolSprName(int symbolIdx)
    {
        return "symbol_" + (symbolIdx + 1);
    }

    // 6 parts: shapeIdx, shapeColorIdx, patternIdx, patternColorIdx, symbolIdx, symbolColorIdx
    public void SetFlagStr(string flagStr)
    {
        // A null or wrongly sized flag string hides the whole banner instead of drawing it.
        if (flagStr == null)
        {
            gameObject.SetActive(false);
            return;
        }
        // Example: "2-0-5-3-10-11" splits into six parts and gives shape_3, pattern_6_3 and
        // symbol_11, tinted with palette entries 0, 3 and 11.
        string[] sList = flagStr.Split(new char[] {'-'});
        if (sList.Length != 6)
        {
            gameObject.SetActive(false);
            return;
        }
        // Reactivates the banner, since an earlier bad string may have hidden it.
        gameObject.SetActive(true);
        Utils.Assert(sList.Length == 6, string.Empty);
        // Assigns the backing fields directly and skips the property setters and their change
        // checks, so Flush repaints all three layers together.
        shapeIdx = int.Parse(sList[0]);
        shapeColorIdx = int.Parse(sList[1]);
        patternIdx = int.Parse(sList[2]);
        patternColorIdx = int.Parse(sList[3]);
        symbolIdx = int.Parse(sList[4]);
        symbolColorIdx = int.Parse(sList[5]);
        Flush();
    }

    private void Flush()
    {
        // Builds the same names as the static sprite-name helpers, using the freshly parsed
        // fields.
        sprShape.spriteName = "shape_" + (shapeIdx + 1);
        sprPattern.spriteName = "pattern_" + (patternIdx + 1) + "_" + (shapeIdx + 1);
        sprSymbol.spriteName = "symbol_" + (symbolIdx + 1);
        sprShape.color = AllianceBanner.colors[shapeColorIdx];
        sprPattern.color = AllianceBanner.colors[patternColorIdx];
        sprSymbol.color = AllianceBanner.colors[symbolColorIdx];
    }

    public string GetFlagStr()
    {
        string[] sList = new string[6];
        sList[0] = shapeIdx.ToString();
        sList[1] = shapeColorIdx.ToString();
        sList[2] = patternIdx.ToString();
        sList[3] = patternColorIdx.ToString();
        sList[4] = symbolIdx.ToString();
        sList[5] = symbolColorIdx.ToString();
        return string.Join("-", sList);
    }

    /// <summary>
    /// Builds a flag string in the same six-part order as GetFlagStr, drawing each index with
    /// UnityEngine.Random. Nothing is applied to the banner here.
    /// </summary>
    public string GetRandomizedFlagStr()
    {
        string[] sList = new string[6];
        sList[0] = UnityEngine.Random.Range(0, shapeCount - 1).ToString();
        sList[1] = UnityEngine.Random.Range(0, colors.Length - 1).ToString();
        sList[2] = UnityEngine.Random.Range(0, patternCount - 1).ToString();
        sList[3] = UnityEngine.Random.Range(0, colors.Length - 1).ToString();
        sList[4] = UnityEngine.Random.Range(0, symbolCount - 1).ToString();
        sList[5] = UnityEngine.Random.Range(0, colors.Length - 1).ToString();

        return string.Join("-", sList);
    }

    /// <summary>
    /// Reads only the sixth part, the symbol color, without needing a banner instance. A null
    /// string or one that does not split into six parts falls back to palette entry 0.
    /// </summary>
    public static Color GetFlagSymbolColor(string flagStr)
    {
        if (flagStr == null)
        {
            return colors[0];
        }
        string[] sList = flagStr.Split(new char[] { '-' });
        if (sList.Length != 6)
        {
            return colors[0];
        }
        return colors[int.Parse(sList[5])];
    }
}
