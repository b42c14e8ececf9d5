// Stand-in for the Unity engine: AnimationCurve and Keyframe, a curve through keys evaluated by
// cubic Hermite interpolation with each key's tangents, held at the end values outside the keys.
namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        internal float inTangent;
        internal float outTangent;

        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
    }

    public class AnimationCurve
    {
        Keyframe[] mKeys;

        public AnimationCurve(params Keyframe[] keys)
        {
            mKeys = (Keyframe[])keys.Clone();
            System.Array.Sort(mKeys, (a, b) => a.time.CompareTo(b.time));
        }

        public Keyframe[] keys { get { return (Keyframe[])mKeys.Clone(); } }

        public float Evaluate(float time)
        {
            if (mKeys.Length == 0)
            {
                return 0f;
            }
            if (time <= mKeys[0].time)
            {
                return mKeys[0].value;
            }
            Keyframe last = mKeys[mKeys.Length - 1];
            if (time >= last.time)
            {
                return last.value;
            }
            int i = 1;
            while (mKeys[i].time < time)
            {
                i++;
            }
            Keyframe k0 = mKeys[i - 1];
            Keyframe k1 = mKeys[i];
            float dt = k1.time - k0.time;
            float t = (time - k0.time) / dt;
            float t2 = t * t;
            float t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f;
            float h10 = t3 - 2f * t2 + t;
            float h01 = -2f * t3 + 3f * t2;
            float h11 = t3 - t2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }
    }
}
