// Stand-in for the Unity engine: audio. No sound is made. An AudioSource keeps its clip, volume
// and loop flag and counts as playing from Play until its clip's length has run in real time
// (a looping one until stopped), not counting pauses. There is no microphone on this host.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        bool m_Playing;
        bool m_Paused;
        float m_PlayedBefore;
        float m_ResumedAt;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused)
                {
                    return false;
                }
                return loop || (clip != null && Played() < clip.length);
            }
        }

        public void Play()
        {
            m_Playing = true;
            m_Paused = false;
            m_PlayedBefore = 0f;
            m_ResumedAt = Time.realtimeSinceStartup;
        }

        public void Pause()
        {
            if (m_Playing && !m_Paused)
            {
                m_PlayedBefore = Played();
                m_Paused = true;
            }
        }

        public void UnPause()
        {
            if (m_Paused)
            {
                m_Paused = false;
                m_ResumedAt = Time.realtimeSinceStartup;
            }
        }

        float Played() { return m_PlayedBefore + Time.realtimeSinceStartup - m_ResumedAt; }
    }

    public static class Microphone
    {
        public static string[] devices { get { return new string[0]; } }
    }
}
