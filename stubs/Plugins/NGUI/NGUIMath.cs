// Stand-in for NGUI's NGUIMath: the colour and number helpers the game calls.
using UnityEngine;

public static class NGUIMath
{
    public static float Lerp(float from, float to, float factor) { return from * (1f - factor) + to * factor; }

    // Packs a colour as RGBA bytes, red in the high byte and alpha in the low byte.
    public static int ColorToInt(Color c)
    {
        int r = Mathf.RoundToInt(c.r * 255f) & 0xff;
        int g = Mathf.RoundToInt(c.g * 255f) & 0xff;
        int b = Mathf.RoundToInt(c.b * 255f) & 0xff;
        int a = Mathf.RoundToInt(c.a * 255f) & 0xff;
        return (r << 24) | (g << 16) | (b << 8) | a;
    }

    // The low 24 bits as six upper-case hex digits.
    public static string DecimalToHex24(int num)
    {
        return (num & 0xFFFFFF).ToString("X6");
    }
}
