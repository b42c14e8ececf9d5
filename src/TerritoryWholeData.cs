using System.Collections.Generic;

/// <summary>
/// The territory buildings of the map blocks received so far, kept by block (each block's map
/// data replaces that block's list) and gathered by alliance for drawing each alliance's border.
/// </summary>
public class TerritoryWholeData
{
    private Dictionary<uint, List<TerritoryBuildBase>> mBlockBuilds = new Dictionary<uint, List<TerritoryBuildBase>>();
    public Dictionary<string, List<TerritoryBuildBase>> territoryAllianceDataList = new Dictionary<string, List<TerritoryBuildBase>>();

    public void UpdateTerritoryCacheData(uint blockId, List<TerritoryBuildBase> builds)
    {
        mBlockBuilds[blockId] = builds;
        territoryAllianceDataList.Clear();
        foreach (List<TerritoryBuildBase> blockBuilds in mBlockBuilds.Values)
        {
            foreach (TerritoryBuildBase build in blockBuilds)
            {
                List<TerritoryBuildBase> allianceBuilds;
                if (!territoryAllianceDataList.TryGetValue(build.allianceID, out allianceBuilds))
                {
                    allianceBuilds = new List<TerritoryBuildBase>();
                    territoryAllianceDataList.Add(build.allianceID, allianceBuilds);
                }
                allianceBuilds.Add(build);
            }
        }
    }
}
