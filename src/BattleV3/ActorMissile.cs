/*
 * Draws a missile and turns it to face its direction of travel as seen on screen. Init must run
 * first: it caches the transform and parent, keeps the starting Euler angles, and seeds a previous
 * position. Each SynchPos call then moves the actor to the missile's logic position and rotates it
 * by the angle between the last and the current point after both are projected to screen space.
 * CleanUp puts the rotation back so the object can be used again.
 */
using UnityEngine;
using BattleV3;

namespace BattleV3
{
    public class ActorMissile : MonoBehaviour {

        #region public_mehod
        public void Init( MissileBase m )
        {
            mMissile = m;
            mTransfrom = this.transform;
            mStandardRotate = mTransfrom.localEulerAngles;
            mTransParent = this.mTransfrom.parent;

            //计算看上去轨迹的方向;
            {
                // This seeds mLastPos with a point just behind the start, so the first SynchPos
                // already has a direction. The offset runs from target to source, passes through
                // Limit(0.5f), and is placed 0.5 lower in z.
                SpaceInfo src = m.CurPos;
                SpaceInfo tar = m.TargetPos;
                SpaceInfo.Offset off = new SpaceInfo.Offset( src.x - tar.x, src.y - tar.y );
                off.Limit( 0.5f );
                mLastPos = BattleUtil.LogicPos2ActorPos( src.x + off.x, src.y + off.y, m.CurZ - 0.5f );
            }
        }

        public void SetScale( Vector3 scale )
        {
            mTransfrom.localScale = scale;
        }

        public void SetActive( bool show )
        {
            this.gameObject.SetActive( show );
        }

        public void SynchPos( SpaceInfo missilePos, float z )
        {
            Vector3 pointPos = BattleUtil.LogicPos2ActorPos( missilePos.x, missilePos.y, z );
            mTransfrom.localPosition = pointPos;
            SyncOrientation();

            // The new point becomes the previous point for the next orientation.
            mLastPos = pointPos;
        }

        public void CleanUp()
        {
            mTransfrom.localRotation = Quaternion.Euler( mStandardRotate );
            mMissile = null;
            mTransParent = null;
        }
        #endregion


        #region private_method
        /// <summary>
        /// mLastPos is in the parent's local space, so TransformPoint moves it into world space
        /// before both points go through the current scene camera.
        /// </summary>
        private void SyncOrientation()
        {
            Vector3 src = mTransParent.TransformPoint(mLastPos);
            Vector3 tar = mTransfrom.position;

            Vector3 vv = SceneCameraMgr.Current.camera.WorldToScreenPoint( src );
            Vector3 v2 = SceneCameraMgr.Current.camera.WorldToScreenPoint( tar );

            // The screen-space angle in radians is turned into degrees and added to the starting z
            // rotation. Only the z axis of the starting rotation changes.
            float delta = SpaceInfo.AngleFromOffset( v2.x - vv.x, v2.y - vv.y );
            mTransfrom.localRotation = Quaternion.Euler( mStandardRotate.x, mStandardRotate.y, mStandardRotate.z + (delta * Mathf.Rad2Deg) );
        }
        #endregion

        #region data_member
        MissileBase mMissile;
        Vector3 mStandardRotate;

        Vector3 mLastPos;

        private Transform mTransfrom;
        private Transform mTransParent;
        #endregion
    }
}
