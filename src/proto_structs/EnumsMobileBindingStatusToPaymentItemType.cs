/*
 * Declares the integer codes used for enumerated message fields in proto_structs. They cover
 * account binding, ranking and short-term activities, marches, raids and mass marches, map cities,
 * items, mail and payments. Each enum has a ProtoContract name, and each member has a ProtoEnum
 * attribute whose Name is the schema name and whose Value repeats the member's C# constant.
 * Protobuf encodes an enum field as its integer alone, so both ends of a connection must hold the
 * same number for each meaning. Renaming a member leaves encoded data unchanged, but renumbering
 * changes what every stored or transmitted value means. None of these types holds state or logic.
 */
namespace proto_structs
{
    /// <summary>
    /// Zero is a named member here, so an enum field that was never assigned, which holds 0 in C#,
    /// reads as BINDING_STATUS_NONE. The states run 0, 1, 2 with no gaps. A new state should take 3
    /// rather than reuse a number, because a peer built with the old table would read a reused
    /// number as the old state.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MobileBindingStatus")]
    public enum MobileBindingStatus
    {
            
        /// <summary>
        /// The Value in each ProtoEnum attribute must stay equal to the constant on the following
        /// line. Editing one without the other gives the schema name and the C# constant different
        /// numbers for the same member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"BINDING_STATUS_NONE", Value=0)]
        BINDING_STATUS_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"BINDING_STATUS_VALIDATING", Value=1)]
        BINDING_STATUS_VALIDATING = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"BINDING_STATUS_BINDED", Value=2)]
        BINDING_STATUS_BINDED = 2
    }
      
    /// <summary>
    /// Numbering starts at 1, and there is no zero member. A field of this type left at its C#
    /// default holds 0, which matches no name, so Enum.IsDefined returns false and ToString returns
    /// "0". A switch over these values needs a default branch to handle that case.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RankActivityType")]
    public enum RankActivityType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerLevel", Value=1)]
        PlayerLevel = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerPower", Value=2)]
        PlayerPower = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"AlliancePower", Value=3)]
        AlliancePower = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GameLevelNum", Value=4)]
        GameLevelNum = 4
    }
  
    /// <summary>
    /// The four levels rise with their numbers from LOW = 1 to FULL = 4. Comparing the integers
    /// therefore orders them, for example (int)HIGH = 3 is greater than (int)MEDIUM = 2. A level
    /// inserted between two existing ones would need new numbers, and that would change the meaning
    /// of values already sent. There is no zero member, so an unassigned field matches none of the
    /// four.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RealmPopulation")]
    public enum RealmPopulation
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"LOW", Value=1)]
        LOW = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MEDIUM", Value=2)]
        MEDIUM = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"HIGH", Value=3)]
        HIGH = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FULL", Value=4)]
        FULL = 4
    }

    /// <summary>
    /// The seven kinds are contiguous from 1 to 7, with no zero member. An array indexed by value
    /// minus one would cover them exactly, for example Online = 7 at index 6. The unassigned value
    /// 0 would give index -1, so any such lookup has to reject it first.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PlayerShortermActivityType")]
    public enum PlayerShortermActivityType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"SuperLuckyDraw", Value=1)]
        SuperLuckyDraw = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SuperPve", Value=2)]
        SuperPve = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Arena", Value=3)]
        Arena = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TapResource", Value=4)]
        TapResource = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Treasure", Value=5)]
        Treasure = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MysteryShop", Value=6)]
        MysteryShop = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Online", Value=7)]
        Online = 7
    }
  
    /// <summary>
    /// PVP_TARGET_TYPE_NONE = 0 doubles as the unset value, so a default field and an explicit none
    /// cannot be told apart. The three real targets are 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PvpTargetType")]
    public enum PvpTargetType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVP_TARGET_TYPE_NONE", Value=0)]
        PVP_TARGET_TYPE_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVP_TARGET_TYPE_CITY", Value=1)]
        PVP_TARGET_TYPE_CITY = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVP_TARGET_TYPE_RESOURCE", Value=2)]
        PVP_TARGET_TYPE_RESOURCE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVP_TARGET_TYPE_REINFORCE", Value=3)]
        PVP_TARGET_TYPE_REINFORCE = 3
    }
  
    /// <summary>
    /// Here the zero member is a real kind, not a none marker. An unassigned field therefore reads
    /// as COMMON_PVE, and a value of 0 cannot show whether the common kind was chosen or the field
    /// was simply left unset.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PveType")]
    public enum PveType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMON_PVE", Value=0)]
        COMMON_PVE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SUPER_PVE", Value=1)]
        SUPER_PVE = 1
    }

    /// <summary>
    /// Zero means no result. 1 is the only success code, and 2 is the only failure code so far. A
    /// check such as status == PLACED_FLAG_SUCCESS stays correct if more failure codes are added
    /// later, but a check such as status != PLACED_FLAG_DELTA_LEVEL_FAILED would not.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PlacedFlagStatus")]
    public enum PlacedFlagStatus
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"PLACED_FLAG_NONE", Value=0)]
        PLACED_FLAG_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PLACED_FLAG_SUCCESS", Value=1)]
        PLACED_FLAG_SUCCESS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PLACED_FLAG_DELTA_LEVEL_FAILED", Value=2)]
        PLACED_FLAG_DELTA_LEVEL_FAILED = 2
    }
  
    /// <summary>
    /// These eleven values, 1 to 11, form a number space separate from MarchType, and the same
    /// integer names different things in each. For example, 9 is SUPER_PVE_MARCH here but
    /// BOSS_SUMMON_MARCH in MarchType. A cast through int from one enum to the other maps by
    /// number, not by meaning. There is no zero member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MarchSubType")]
    public enum MarchSubType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVE_MARCH", Value=1)]
        PVE_MARCH = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVP_MARCH", Value=2)]
        PVP_MARCH = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RES_GATHER_MARCH", Value=3)]
        RES_GATHER_MARCH = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RES_ATTACK_MARCH", Value=4)]
        RES_ATTACK_MARCH = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITYWALL_TILE_ATTACK", Value=5)]
        CITYWALL_TILE_ATTACK = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITYWALL_TILE_REINFORECE", Value=6)]
        CITYWALL_TILE_REINFORECE = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MASTER_MASS_MARCH", Value=7)]
        MASTER_MASS_MARCH = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SLAVE_MASS_MARCH", Value=8)]
        SLAVE_MASS_MARCH = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SUPER_PVE_MARCH", Value=9)]
        SUPER_PVE_MARCH = 9,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TILE_MARCH", Value=10)]
        TILE_MARCH = 10,
        
        [global::ProtoBuf.ProtoEnum(Name=@"BOSS_MARCH", Value=11)]
        BOSS_MARCH = 11
    }
  
    /// <summary>
    /// Value 11 has no member: the numbers jump from TREASURE_MARCH = 10 to
    /// ALLIANCE_TERRITORY_MARCH = 12. Casting 11 to this type yields a value that Enum.IsDefined
    /// rejects. A new member should avoid 11 unless both peers agree on what 11 means. Every value
    /// up to 16 fits in a single varint byte on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MarchType")]
    public enum MarchType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"ATTACK_MARCH", Value=1)]
        ATTACK_MARCH = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SPY_MARCH", Value=2)]
        SPY_MARCH = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MINING_MARCH", Value=3)]
        MINING_MARCH = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TRANSPORT_MARCH", Value=4)]
        TRANSPORT_MARCH = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"REINFORCE_MARCH", Value=5)]
        REINFORCE_MARCH = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITYWALL_TILE_MARCH", Value=6)]
        CITYWALL_TILE_MARCH = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITYWALL_BUFF_MARCH", Value=7)]
        CITYWALL_BUFF_MARCH = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FRONTIER_FORTRESS_MARCH", Value=8)]
        FRONTIER_FORTRESS_MARCH = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"BOSS_SUMMON_MARCH", Value=9)]
        BOSS_SUMMON_MARCH = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TREASURE_MARCH", Value=10)]
        TREASURE_MARCH = 10,
            
        /// <summary>
        /// This is the first member after the unused number 11, so counting members does not give
        /// the highest value. Fourteen members reach up to 16.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_TERRITORY_MARCH", Value=12)]
        ALLIANCE_TERRITORY_MARCH = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_TERRITORY_TRANS_TROOP_MARCH", Value=13)]
        ALLIANCE_TERRITORY_TRANS_TROOP_MARCH = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVE_BOSS", Value=14)]
        PVE_BOSS = 14,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_MARCH", Value=15)]
        CAPITAL_MARCH = 15,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITY_WAR_MARCH", Value=16)]
        CITY_WAR_MARCH = 16
    }
  
    /// <summary>
    /// Zero means no raid. The single-march states are 1 to 4, and every name containing MASS is
    /// numbered 5 to 8. In the current numbering, a test of value &gt;= 5 therefore picks out the
    /// mass states. Adding a non-mass state above 8 would break that test.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RaidType")]
    public enum RaidType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_NONE", Value=0)]
        RAID_TYPE_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_SPY", Value=1)]
        RAID_TYPE_SPY = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_ATTACK", Value=2)]
        RAID_TYPE_ATTACK = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_WAITING", Value=3)]
        RAID_TYPE_WAITING = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_BATTLE", Value=4)]
        RAID_TYPE_BATTLE = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_WAIT_MASS", Value=5)]
        RAID_TYPE_WAIT_MASS = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_MASS_MARCHING", Value=6)]
        RAID_TYPE_MASS_MARCHING = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_MASS_BATTLE", Value=7)]
        RAID_TYPE_MASS_BATTLE = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_TYPE_MASS_WAITING", Value=8)]
        RAID_TYPE_MASS_WAITING = 8
    }
  
    /// <summary>
    /// Zero means no action. Values 1 to 6 each name one operation on an alliance member. The
    /// numbers only identify an operation; they do not rank operations or express permission
    /// levels.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MemberManagementType")]
    public enum MemberManagementType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_MANAGEMENT_NONE", Value=0)]
        MEMBER_MANAGEMENT_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_MANAGEMENT_PLAYER_INFO", Value=1)]
        MEMBER_MANAGEMENT_PLAYER_INFO = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_MANAGEMENT_REINFORCE", Value=2)]
        MEMBER_MANAGEMENT_REINFORCE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_MANAGEMENT_TRANSPORT", Value=3)]
        MEMBER_MANAGEMENT_TRANSPORT = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_MANAGEMENT_MAIL", Value=4)]
        MEMBER_MANAGEMENT_MAIL = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_MANAGEMENT_CHANGE_TITLE", Value=5)]
        MEMBER_MANAGEMENT_CHANGE_TITLE = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_MANAGEMENT_KICK_OUT", Value=6)]
        MEMBER_MANAGEMENT_KICK_OUT = 6
    }

    /// <summary>
    /// These tags describe a change to a raid entry: add 1, update 2, delete 3. Zero, the default,
    /// names no change, so a receiver that sees 0 has no operation to apply.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RaidUpdateType")]
    public enum RaidUpdateType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_UPDATE_TYPE_NONE", Value=0)]
        RAID_UPDATE_TYPE_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_UPDATE_TYPE_ADD", Value=1)]
        RAID_UPDATE_TYPE_ADD = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_UPDATE_TYPE_UPDATE", Value=2)]
        RAID_UPDATE_TYPE_UPDATE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RAID_UPDATE_TYPE_DELETE", Value=3)]
        RAID_UPDATE_TYPE_DELETE = 3
    }
  
    /// <summary>
    /// There are only two states. An unassigned field reads as MAPCITY_NONE, the same as the
    /// explicit zero, so only 1 marks a destroyed city.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MapCityStatus")]
    public enum MapCityStatus
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"MAPCITY_NONE", Value=0)]
        MAPCITY_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MAPCITY_DESTROYED", Value=1)]
        MAPCITY_DESTROYED = 1
    }
  
    /// <summary>
    /// Zero is the none value. Attack is 1 and defense is 2, and nothing else is defined.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MassMarchType")]
    public enum MassMarchType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"MASS_MARCH_TYPE_NONE", Value=0)]
        MASS_MARCH_TYPE_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MASS_MARCH_TYPE_ATTACK", Value=1)]
        MASS_MARCH_TYPE_ATTACK = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MASS_MARCH_TYPE_DEFENSE", Value=2)]
        MASS_MARCH_TYPE_DEFENSE = 2
    }
  
    /// <summary>
    /// Zero means no start position is given. City is 1 and alliance stronghold is 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MarchStartPositionType")]
    public enum MarchStartPositionType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"POSITION_NONE", Value=0)]
        POSITION_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"POSITION_CITY", Value=1)]
        POSITION_CITY = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"POSITION_ALLIANCE_STRONGHOLD", Value=2)]
        POSITION_ALLIANCE_STRONGHOLD = 2
    }
  
    /// <summary>
    /// Numbering starts at 1, so an unassigned field holding 0 matches no status. The three mass
    /// states, WAIT_MASS, JOIN_MASS and RECALL_MASS, are 9 to 11, after the eight single-march
    /// states 1 to 8.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MarchStatus")]
    public enum MarchStatus
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_NOT_RUN", Value=1)]
        MARCH_STATUS_NOT_RUN = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_MARCHING", Value=2)]
        MARCH_STATUS_MARCHING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_ENCAMP", Value=3)]
        MARCH_STATUS_ENCAMP = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_RETREAT", Value=4)]
        MARCH_STATUS_RETREAT = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_DONE", Value=5)]
        MARCH_STATUS_DONE = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_WAITING", Value=6)]
        MARCH_STATUS_WAITING = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_BATTLE", Value=7)]
        MARCH_STATUS_BATTLE = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_MINING", Value=8)]
        MARCH_STATUS_MINING = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_WAIT_MASS", Value=9)]
        MARCH_STATUS_WAIT_MASS = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_JOIN_MASS", Value=10)]
        MARCH_STATUS_JOIN_MASS = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_STATUS_RECALL_MASS", Value=11)]
        MARCH_STATUS_RECALL_MASS = 11
    }
  
    /// <summary>
    /// These numbers do not line up with MarchStatus even where the names look alike.
    /// MARCH_STATUS_MARCHING is 2, but TEAM_MARCHING is 3, and a cast of 2 through int lands on
    /// TEAM_IDLE. Only BATTLE happens to share its number, 7, in both enums. Any conversion between
    /// the two needs an explicit mapping by name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MarchTeamStatus")]
    public enum MarchTeamStatus
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_LOCKED", Value=1)]
        TEAM_LOCKED = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_IDLE", Value=2)]
        TEAM_IDLE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_MARCHING", Value=3)]
        TEAM_MARCHING = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_MINING", Value=4)]
        TEAM_MINING = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_REINFORCE", Value=5)]
        TEAM_REINFORCE = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_RETREAT", Value=6)]
        TEAM_RETREAT = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_BATTLE", Value=7)]
        TEAM_BATTLE = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_WAITING", Value=8)]
        TEAM_WAITING = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_DEFENDER_BATTLE", Value=9)]
        TEAM_DEFENDER_BATTLE = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_WAIT_MASS", Value=10)]
        TEAM_WAIT_MASS = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_JOIN_MASS", Value=11)]
        TEAM_JOIN_MASS = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_RECALL_MASS", Value=12)]
        TEAM_RECALL_MASS = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TEAM_STRONGHOLD_IDLE", Value=13)]
        TEAM_STRONGHOLD_IDLE = 13
    }
  
    /// <summary>
    /// The members come in pairs: each odd value sets an option and the next even value cancels it.
    /// SET_DEFENCE = 1 pairs with CANCLE_DEFENCE = 2, and SET_AUTO_REFILL = 3 pairs with
    /// CANCLE_AUTO_REFILL = 4. That pattern holds only for these four members. There is no zero
    /// member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MarchTeamOperation")]
    public enum MarchTeamOperation
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"SET_DEFENCE", Value=1)]
        SET_DEFENCE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CANCLE_DEFENCE", Value=2)]
        CANCLE_DEFENCE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SET_AUTO_REFILL", Value=3)]
        SET_AUTO_REFILL = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CANCLE_AUTO_REFILL", Value=4)]
        CANCLE_AUTO_REFILL = 4
    }
  
    /// <summary>
    /// Zero marks a march outside any mass, 1 the leading side and 2 a joining side. The same
    /// master and slave split appears as separate numbers, 7 and 8, in MarchSubType.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MassType")]
    public enum MassType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"MASS_NONE", Value=0)]
        MASS_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MASS_MASTER", Value=1)]
        MASS_MASTER = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MASS_SLAVE", Value=2)]
        MASS_SLAVE = 2
    }
  
    /// <summary>
    /// There are thirteen line models, 1 to 13, with no zero. The numbers are separate from
    /// MarchType and MarchSubType, so a value from those enums cannot be reused here without an
    /// explicit mapping.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MarchLineModel")]
    public enum MarchLineModel
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_ATTACK_MARCHING", Value=1)]
        MARCH_LINE_ATTACK_MARCHING = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_ATTACK_LOSS", Value=2)]
        MARCH_LINE_ATTACK_LOSS = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_ATTACK_WIN", Value=3)]
        MARCH_LINE_ATTACK_WIN = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_GATHER_MARCHING", Value=4)]
        MARCH_LINE_GATHER_MARCHING = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_GATHER_ATTACK_MARCHING", Value=5)]
        MARCH_LINE_GATHER_ATTACK_MARCHING = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_GATHER_EMPTY", Value=6)]
        MARCH_LINE_GATHER_EMPTY = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_GATHER_FULL", Value=7)]
        MARCH_LINE_GATHER_FULL = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_TRANSPORT", Value=8)]
        MARCH_LINE_TRANSPORT = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_REINFORCE", Value=9)]
        MARCH_LINE_REINFORCE = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_REINFORCE_RETREAT", Value=10)]
        MARCH_LINE_REINFORCE_RETREAT = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_MASS_MARCHING", Value=11)]
        MARCH_LINE_MASS_MARCHING = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_MASS_RETREAT", Value=12)]
        MARCH_LINE_MASS_RETREAT = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MARCH_LINE_TRANS_TROOP", Value=13)]
        MARCH_LINE_TRANS_TROOP = 13
    }
  
    /// <summary>
    /// This enum has 38 members, 1 to 38, with no gaps and no zero. From 27 onward the names drop
    /// the ITEM_TYPE_ prefix. Names such as TREASURE and GLORY therefore sit beside
    /// ITEM_TYPE_TREASURE and ITEM_TYPE_GLORY as separate members with separate numbers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PlayerItemType")]
    public enum PlayerItemType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_RESOURCE_BUNDLE", Value=1)]
        ITEM_TYPE_RESOURCE_BUNDLE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_SPEEDUP", Value=2)]
        ITEM_TYPE_SPEEDUP = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_RANDOM_RELOCATE", Value=3)]
        ITEM_TYPE_RANDOM_RELOCATE = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_FIXED_RELOCATE", Value=4)]
        ITEM_TYPE_FIXED_RELOCATE = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_DEFENSE", Value=5)]
        ITEM_TYPE_DEFENSE = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_MARCH_SPEEDUP", Value=6)]
        ITEM_TYPE_MARCH_SPEEDUP = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_GENERAL_EXP", Value=7)]
        ITEM_TYPE_GENERAL_EXP = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_GENERAL_GROWTH_POINT", Value=8)]
        ITEM_TYPE_GENERAL_GROWTH_POINT = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_EXTRA", Value=9)]
        ITEM_TYPE_EXTRA = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_ALLIANCE_MOVECITY", Value=10)]
        ITEM_TYPE_ALLIANCE_MOVECITY = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_MARCH_RECALL", Value=11)]
        ITEM_TYPE_MARCH_RECALL = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_REBUILD_SATELLITE_CITY", Value=12)]
        ITEM_TYPE_REBUILD_SATELLITE_CITY = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_DRAW_CHEST", Value=13)]
        ITEM_TYPE_DRAW_CHEST = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_GIFT_ITEM", Value=14)]
        ITEM_TYPE_GIFT_ITEM = 14,
            
        /// <summary>
        /// ITEM_TYPE_TREASURE = 15 and TREASURE = 32 are different wire values. A branch written
        /// for one does not match items tagged with the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_TREASURE", Value=15)]
        ITEM_TYPE_TREASURE = 15,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_MASS_MARCH_SPEEDUP", Value=16)]
        ITEM_TYPE_MASS_MARCH_SPEEDUP = 16,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_MASS_MARCH_RECALL", Value=17)]
        ITEM_TYPE_MASS_MARCH_RECALL = 17,
            
        /// <summary>
        /// ITEM_TYPE_GLORY = 18 has a separately numbered counterpart, GLORY = 33. Both need
        /// handling wherever glory items are processed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_GLORY", Value=18)]
        ITEM_TYPE_GLORY = 18,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_CITY_ENDURANCE", Value=19)]
        ITEM_TYPE_CITY_ENDURANCE = 19,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_SKILL_BOOOK", Value=20)]
        ITEM_TYPE_SKILL_BOOOK = 20,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_LUCKY_STONE", Value=21)]
        ITEM_TYPE_LUCKY_STONE = 21,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_ENERGY_ITEM", Value=22)]
        ITEM_TYPE_ENERGY_ITEM = 22,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_BUFF", Value=23)]
        ITEM_TYPE_BUFF = 23,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_TRUMPET", Value=24)]
        ITEM_TYPE_TRUMPET = 24,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_TROOP", Value=25)]
        ITEM_TYPE_TROOP = 25,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_SKIN", Value=26)]
        ITEM_TYPE_SKIN = 26,
        
        /// <summary>
        /// This is the first member without the ITEM_TYPE_ prefix. Members from here to TROOP_TRAIN
        /// = 38 continue the same number sequence.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"VITUALITY", Value=27)]
        VITUALITY = 27,
        
        [global::ProtoBuf.ProtoEnum(Name=@"GENERAL_DEPOSIT_EXP", Value=28)]
        GENERAL_DEPOSIT_EXP = 28,
        
        [global::ProtoBuf.ProtoEnum(Name=@"GENERAL_DEPOSIT_GROWTH", Value=29)]
        GENERAL_DEPOSIT_GROWTH = 29,
        
        [global::ProtoBuf.ProtoEnum(Name=@"GIFT_CHEST", Value=30)]
        GIFT_CHEST = 30,
        
        [global::ProtoBuf.ProtoEnum(Name=@"GIFT_PACK", Value=31)]
        GIFT_PACK = 31,
        
        /// <summary>
        /// TREASURE is 32, not 15. It is a separate member from ITEM_TYPE_TREASURE above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"TREASURE", Value=32)]
        TREASURE = 32,
        
        /// <summary>
        /// GLORY is 33, distinct from ITEM_TYPE_GLORY = 18.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"GLORY", Value=33)]
        GLORY = 33,
        
        [global::ProtoBuf.ProtoEnum(Name=@"CITY_DEFENCE", Value=34)]
        CITY_DEFENCE = 34,
        
        [global::ProtoBuf.ProtoEnum(Name=@"DROP_STONE", Value=35)]
        DROP_STONE = 35,
        
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_RECORD_STAMINA", Value=36)]
        EVENT_RECORD_STAMINA = 36,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PROCESS_SPEED", Value=37)]
        PROCESS_SPEED = 37,
        
        /// <summary>
        /// TROOP_TRAIN = 38 is the highest value in this enum. Any new item type takes 39 or above
        /// so that existing numbers keep their meaning.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"TROOP_TRAIN", Value=38)]
        TROOP_TRAIN = 38
    }
  
    /// <summary>
    /// Operations 1 to 4 are each one player-profile action, and there is no zero member.
    /// CHECK_PLAYER_NAME = 3 sits between the two CHANGE operations, so the numeric order does not
    /// group the changes together.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PlayerInfoOperationType")]
    public enum PlayerInfoOperationType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_PLAYER_NAME", Value=1)]
        CHANGE_PLAYER_NAME = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_PLAYER_ICON", Value=2)]
        CHANGE_PLAYER_ICON = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CHECK_PLAYER_NAME", Value=3)]
        CHECK_PLAYER_NAME = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_PLAYER_NOTSHOWIPPOS", Value=4)]
        CHANGE_PLAYER_NOTSHOWIPPOS = 4
    }
  
    /// <summary>
    /// There are fourteen kinds, 1 to 14, with no zero. SPY_MAIL = 7 and SPYED_MAIL = 9 are
    /// distinct kinds. MailType.REINFORCE = 8 belongs only to this enum and shares neither number
    /// nor meaning with the reinforce members of the march enums.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MailType")]
    public enum MailType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_MAIL", Value=1)]
        PLAYER_MAIL = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SYSTEM_MAIL", Value=2)]
        SYSTEM_MAIL = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVP_BATTLE_REPORT", Value=3)]
        PVP_BATTLE_REPORT = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GATHER_REPORT", Value=4)]
        GATHER_REPORT = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TRANSPORT_REPORT", Value=5)]
        TRANSPORT_REPORT = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_MAIL", Value=6)]
        ALLIANCE_MAIL = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SPY_MAIL", Value=7)]
        SPY_MAIL = 7,
            
        /// <summary>
        /// REINFORCE = 8 here is a mail kind. Code that compares it with MarchType.REINFORCE_MARCH
        /// = 5 or MarchLineModel.MARCH_LINE_REINFORCE = 9 by integer gets a mismatch.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"REINFORCE", Value=8)]
        REINFORCE = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SPYED_MAIL", Value=9)]
        SPYED_MAIL = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PVE_BATTLE_REPORT", Value=10)]
        PVE_BATTLE_REPORT = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TREASURE_REPORT", Value=11)]
        TREASURE_REPORT = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TRANS_TROOP_REPORT", Value=12)]
        TRANS_TROOP_REPORT = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CAMP_MAIL", Value=13)]
        CAMP_MAIL = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ARTILLERY_ATTACK_REPORT", Value=14)]
        ARTILLERY_ATTACK_REPORT = 14
    }
  
    /// <summary>
    /// NONE = 0 is both the default and the explicit no-payment value. The three payment kinds are
    /// 1 to 3, so any nonzero value marks a paid item in the current set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PaymentItemType")]
    public enum PaymentItemType
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
        NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RECHARGE", Value=1)]
        RECHARGE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GOLDMINE", Value=2)]
        GOLDMINE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"OFFER", Value=3)]
        OFFER = 3
    }
}
