using System;

/// <summary>
/// A point on the battle field in logic units. Invalid marks no point (an effect not tied to a
/// place).
/// </summary>
public struct SpaceInfo
{
    /// <summary>
    /// The step from one point to another.
    /// </summary>
    public struct Offset
    {
        public float x;
        public float y;

        public Offset(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Shortens the step to at most maxLength, keeping its direction.
        /// </summary>
        public void Limit(float maxLength)
        {
            float length = (float)Math.Sqrt(x * x + y * y);
            if (length > maxLength && length > 0)
            {
                x = x * maxLength / length;
                y = y * maxLength / length;
            }
        }
    }

    public static readonly SpaceInfo Invalid = new SpaceInfo(float.NaN, float.NaN);

    public float x;
    public float y;

    public SpaceInfo(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public bool IsInvalid
    {
        get { return float.IsNaN(x) || float.IsNaN(y); }
    }

    /// <summary>
    /// The direction of a step, in radians from the x axis.
    /// </summary>
    public static float AngleFromOffset(float x, float y)
    {
        return (float)Math.Atan2(y, x);
    }
}
