/*
 * A troop figure used for a parade rather than a fight. AddRole puts a role object under the
 * "role_root" child, resets its local transform and hands it to ActorDynamic.Init. InitForParade
 * then tints the role's sprites with a colour derived from a hue and hides every state-effect
 * layer. Destroy runs the base teardown and then returns the object to App.GameObjectPool under
 * its GameObject name.
 */
using UnityEngine;
using BattleV3;

namespace BattleV3
{
    public class ActorParade : ActorDynamic
    {
        #region public_method
        /// <summary>
        /// Must follow AddRole, because it reads role. Every direct child of role must have a
        /// SpriteRenderer, since the result of GetComponent is used without a check.
        /// </summary>
        public void InitForParade( float HUE )
        {
            Color color = BattleUtil.GetTroopColorByHue( HUE );
            ////setup color
            for ( int index = 0; index < role.childCount; ++index )
            {
                Transform child = role.GetChild( index ).transform;
                SpriteRenderer sprite = child.GetComponent<SpriteRenderer>();
                sprite.color = color;
            }

            //setup unit state effec
            Transform stateEffectRoot = this.transform.FindChild( "effect_root" );

            // Each child of "effect_root" is deactivated, so a parade figure shows no state
            // effects.
            for ( int indexState = 0; indexState < stateEffectRoot.childCount; ++indexState )
            {
                Transform effectLayer = stateEffectRoot.GetChild( indexState ).transform;
                effectLayer.gameObject.SetActive( false );
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            App.GameObjectPool.RecycleGo( this.gameObject.name, this.gameObject );
        }
        #endregion public_method end

        #region private_property
        /// <summary>
        /// Reports whether AddRole has already run on this object.
        /// </summary>
        public bool HasRole
        {
            get
            {
                return null != role;
            }
        }
        #endregion

        #region private method

        public void AddRole( GameObject go )
        {
            role = go.transform;
            role.parent = this.transform.FindChild( "role_root" );

            role.transform.localPosition = Vector3.zero;
            role.transform.localRotation = Quaternion.identity;
            role.transform.localScale = Vector3.one;

            Init( role );
        }
        #endregion

        #region data_member
        Transform role;
        #endregion
    }
}
