/*
 * A tower's visual actor. AddRole stores the role transform and passes it to ActorDynamic.Init.
 * SetTowerUnit tints every child of that role with a colour built from a hue, so each child needs
 * a SpriteRenderer. Destroy goes through the ActorManager, which cleans the tower up and returns
 * it to the pool.
 */
using UnityEngine;

namespace BattleV3
{
    public class ActorTower : ActorDynamic
    {
        protected Transform mRole;

        #region public_method
        public void AddRole( GameObject role )
        {
            this.mRole = role.transform;
            Init( role.transform );
        }

        public void SetTowerUnit( UnitTower unit ,float HUE)
        {
            int childCount = mRole.childCount;
            Color color = BattleUtil.GetTroopColorByHue( HUE );

            ////setup color
            for( int i=0; i< childCount ; ++i )
            {
                Transform child = mRole.GetChild(i).transform;
                SpriteRenderer sprite = child.GetComponent<SpriteRenderer>();
                sprite.color = color;
            }  
        }

        public override void Destroy()
        {
            SquadImpManager.Instance.ActorMgr.DestroyBattleActor( this );
        }
        #endregion public_method end
    }
}
