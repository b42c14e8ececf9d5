// Stand-in for the Spine runtime's animated skeleton component. The skeleton art is missing, so
// nothing is drawn or animated: the component keeps its playback speed and the skeleton its tint.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public float timeScale = 1;

    /// <summary>
    /// Runtime state, made on first use; not copied by Instantiate.
    /// </summary>
    Spine.Skeleton _skeleton;

    public Spine.Skeleton skeleton
    {
        get
        {
            if (_skeleton == null)
            {
                _skeleton = new Spine.Skeleton();
            }
            return _skeleton;
        }
    }
}

namespace Spine
{
    /// <summary>
    /// The skeleton's tint colour channels, 0 to 1.
    /// </summary>
    public class Skeleton
    {
        public float R = 1;
        public float G = 1;
        public float B = 1;
        public float A = 1;
    }
}
