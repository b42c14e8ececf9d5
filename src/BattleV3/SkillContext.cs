namespace BattleV3
{
    /// <summary>
    /// The outcome of one skill on one fighter: the attribute delta it brings (a loss of life is a
    /// negative Life), and whether it hit and whether it was a critical hit.
    /// </summary>
    public class SkillContext
    {
        public FighterAttr Attr = new FighterAttr();
        public bool IsHit = true;
        public bool IsCritical;
    }
}
