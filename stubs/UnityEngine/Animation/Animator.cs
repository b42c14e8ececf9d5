// Stand-in for the Unity engine: Animator and its controller and clips. Nothing is animated, but
// the state the game plays runs on in game time, so its normalized time moves from the start
// point towards 1 over the clip's length (one second for a state without a clip, as in Unity),
// scaled by speed.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; internal set; } = new AnimationClip[0];
    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2,
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    public class Animator : Behaviour
    {
        string m_State;
        float m_StartNormalizedTime;
        float m_StartTime;
        float m_Speed = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }

        public float speed
        {
            get { return m_Speed; }
            set
            {
                // Restart the count from now so the time already run keeps the old speed.
                m_StartNormalizedTime = NormalizedTime();
                m_StartTime = Time.time;
                m_Speed = value;
            }
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        // A state named by its hash; the stand-in keeps the hash's digits as the state's name.
        public void Play(int stateNameHash) { Play(stateNameHash.ToString(), -1, float.NegativeInfinity); }

        // A normalized time of negative infinity keeps the time of a state that is already playing
        // and starts any other at 0.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (float.IsNegativeInfinity(normalizedTime))
            {
                normalizedTime = stateName == m_State ? NormalizedTime() : 0f;
            }
            m_State = stateName;
            m_StartNormalizedTime = normalizedTime;
            m_StartTime = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = NormalizedTime() };
        }

        float NormalizedTime()
        {
            if (m_State == null)
            {
                return 0f;
            }
            return m_StartNormalizedTime + (Time.time - m_StartTime) * m_Speed / StateLength();
        }

        float StateLength()
        {
            if (runtimeAnimatorController != null)
            {
                foreach (AnimationClip clip in runtimeAnimatorController.animationClips)
                {
                    if (clip != null && clip.name == m_State && clip.length > 0f)
                    {
                        return clip.length;
                    }
                }
            }
            return 1f;
        }
    }
}
