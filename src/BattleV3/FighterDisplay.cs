/*
 * Two fighter contracts: a display fed initial data and info and then position, attribute, state
 * and per-frame updates until destroyed, and a reference bundling display, data and info that can
 * be disposed.
 */
namespace BattleV3
{
    public interface IFighterDisplay
    {
        void Init(FighterData data, FighterInfo info);

        void OnPosChange(UnityEngine.Vector2 pos);

        void OnAttrChange(FighterAttr attr);

        void OnStateChange(FighterState state, Instruction ins);

        void OnUpdate(float dt);

        void Destroy();
    }

    public interface IFighterRef
    {
        IFighterDisplay Display { get; set; }
        FighterData Data { get; set; }
        FighterInfo Info { get; set; }

        void Dispose();
    }
}
