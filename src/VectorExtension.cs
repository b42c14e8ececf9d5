/*
 * Small Vector and Matrix4x4 helpers that drop z, take component-wise absolute values and strip
 * translation.
 */
using UnityEngine;

public static class VectorExtension
{
    /// <summary>
    /// 取XY坐标
    /// </summary>
    public static Vector2 xy(this Vector3 vec)
    {
        return new Vector2(vec.x, vec.y);
    }
    /// <summary>
    /// 绝对值
    /// </summary>
    public static Vector2 abs(this Vector2 vec)
    {
        return new Vector2(Mathf.Abs(vec.x), Mathf.Abs(vec.y));
    }
    /// <summary>
    /// 绝对值
    /// </summary>
    public static Vector3 abs(this Vector3 vec)
    {
        return new Vector3(Mathf.Abs(vec.x), Mathf.Abs(vec.y), Mathf.Abs(vec.z));
    }

    /// <summary>
    /// 只取Matrix4x4 RotateScale
    /// </summary>
    /// <param name="matr"></param>
    /// <returns></returns>
    public static Matrix4x4 RS(this Matrix4x4 matr)
    {
        Matrix4x4 ret = matr;
        // Zeroes the translation column on a copy and leaves the bottom row untouched. A TRS
        // matrix therefore keeps its rotation and scale, and MultiplyPoint no longer adds the
        // offset.
        ret.m03 = 0.0f;
        ret.m13 = 0.0f;
        ret.m23 = 0.0f;

        return ret;
    }
}
