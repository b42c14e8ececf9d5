using System.Collections.Generic;

/// <summary>
/// A march team as it is sent to be created or changed: the city, the team and its place, and
/// one TeamConfiguration for each general placed in it.
/// </summary>
public class MarchTeamVO
{
    /// <summary>
    /// A general in the team with the troops he leads, in the request's number types.
    /// </summary>
    public class TeamConfiguration
    {
        public string generalId;
        public string unitType;
        public uint unitLevel;
        public uint unitQty;
        public int teamPosition;
    }

    public string cityId;
    public string marchTeamId;
    public uint position;
    public List<TeamConfiguration> teamConfiguration = new List<TeamConfiguration>();
}
