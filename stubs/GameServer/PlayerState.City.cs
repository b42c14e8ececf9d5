// Stand-in for the game server: what it keeps of a player's city besides its buildings: what each
// resource building has made since it was last collected, and the jobs running (building, research,
// training), each with what its end changes, with the clock that ends them when their time comes.
using System;
using System.Collections.Generic;
using System.Threading;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// A resource building's store: what it held at lastUpdatedAt (Unix seconds), made on since.
        /// </summary>
        [Kept(ResponseId.RES_BUILDING_LIST)]
        public RpResBuildingList resBuildings = new RpResBuildingList();

        /// <summary>
        /// The running jobs, by job id.
        /// </summary>
        public Dictionary<string, Job> jobs = new Dictionary<string, Job>();

        /// <summary>
        /// Ticks while the player has jobs, ending them as their times come.
        /// </summary>
        public Timer jobClock;
    }

    /// <summary>
    /// A running job: the JOB_INFO the client has of it, what its end changes, and the kept
    /// messages that change sends.
    /// </summary>
    public class Job
    {
        public RpJobInfo info;
        public Action end;
        public ResponseId[] changed;
    }
}
