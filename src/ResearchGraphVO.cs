/// <summary>
/// One research on the research graph: its level now, its highest level, and the table row of
/// its next level (null at the highest).
/// </summary>
public class ResearchGraphVO
{
    public string name;
    public int curLevel;
    public int maxLevel;
    public GDSKit.research nextLevelGDS;
}
