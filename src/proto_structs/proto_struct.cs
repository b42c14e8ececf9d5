/*
 * Defines protobuf-net message contracts for objects on a world map: cities, war buildings, a
 * capital, resource tiles with their holder, and super resource tiles shared by alliance members.
 * Every class is a plain data holder. Its public properties carry ProtoMember tags that
 * protobuf-net reads by reflection to write and read the wire format, and no class holds logic
 * beyond storage. Types nest through properties: MapCity embeds a PlacedFlagAlliance, a CastleSkin
 * and a list of SatelliteCity, MapResource embeds a ResourceTileOwner, and MapSuperResource keeps
 * a list of SuperResourceTileOwner. Each class keeps undeclared fields through IExtensible, so a
 * read-then-write round trip preserves them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// Message for one city on the map. On the wire only the tag numbers in ProtoMember identify
    /// fields; the Name values feed schema text. Renaming a property leaves the bytes unchanged,
    /// but changing or reusing a tag number breaks compatibility with data already written by
    /// peers. Tags 1 to 15 fit in a one-byte key. Tags 16 to 26 need two bytes: tag 16 with wire
    /// type 2 gives key 130, written as 0x82 0x01.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapCity")]
    public class MapCity : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor and then sets only
        /// the fields found in the input. Absent fields keep their initializer values: null for
        /// strings and nested messages, zero for numbers, and the declared defaults for the enum
        /// positions below.
        /// </summary>
        public MapCity() {}
        
        private string _id;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this field even when it holds a default
        /// value. Strings use DataFormat.Default, which is a key, a varint byte length, then UTF-8
        /// bytes. For example, "abc" at tag 1 becomes 0A 03 61 62 63, where 0x0A is (1 &lt;&lt; 3)
        /// | 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _playerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private uint _x;
        /// <summary>
        /// For an unsigned field, TwosComplement means a plain varint. The value 300 at tag 3 is
        /// written as 18 AC 02: the key 0x18 is (3 &lt;&lt; 3) | 0, and 300 splits into the low
        /// seven bits 0x2C with the continuation bit set (0xAC), then 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }
        private uint _y;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }
        private string _cityName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cityName
        {
            get { return _cityName; }
            set { _cityName = value; }
        }
        private string _playerName;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private ulong _playerPower;
        /// <summary>
        /// An unsigned 64-bit varint takes one byte for values below 128 and up to ten bytes for
        /// values of 2^63 and above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"playerPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong playerPower
        {
            get { return _playerPower; }
            set { _playerPower = value; }
        }
        private uint _playerLevel;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }
        private string _playerDesc;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"playerDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerDesc
        {
            get { return _playerDesc; }
            set { _playerDesc = value; }
        }
        private string _playerIcon;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerIcon
        {
            get { return _playerIcon; }
            set { _playerIcon = value; }
        }
        private uint _cityLevel;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"cityLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cityLevel
        {
            get { return _cityLevel; }
            set { _cityLevel = value; }
        }
        private long _defenseUntil;
        /// <summary>
        /// A signed long with TwosComplement is sign-extended to 64 bits before varint encoding.
        /// Non-negative values stay compact, but any negative value takes ten bytes; for example,
        /// -1 is written as FF FF FF FF FF FF FF FF FF 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"defenseUntil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long defenseUntil
        {
            get { return _defenseUntil; }
            set { _defenseUntil = value; }
        }
        private string _allianceId;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }
        private string _allianceTag;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private string _allianceName;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private string _allianceFlag;
        /// <summary>
        /// Tag 16 is the first MapCity field whose key needs two bytes: (16 &lt;&lt; 3) | 2 = 130,
        /// written as 0x82 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }
        /// <summary>
        /// Optional nested message that starts as null. With IsRequired = false and
        /// DefaultValue(null), nothing is written while it is null. A reader whose input lacks tag
        /// 17 also leaves it null, so every consumer has to test for null before reading its
        /// members.
        /// </summary>
        private PlacedFlagAlliance _placedFlagAlliance = null;
        /// <summary>
        /// The nested message is length-prefixed under key 0x8A 0x01, which is (17 &lt;&lt; 3) | 2,
        /// followed by the byte length of the encoded PlacedFlagAlliance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"placedFlagAlliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlacedFlagAlliance placedFlagAlliance
        {
            get { return _placedFlagAlliance; }
            set { _placedFlagAlliance = value; }
        }
        /// <summary>
        /// Repeated field backed by a readonly list with no setter. protobuf-net adds decoded items
        /// into this existing instance instead of assigning a new list. Deserializing into a fresh
        /// object yields exactly the items read, while merging into an object that already has
        /// items appends to them. Each element is written as its own tag-18 entry with key 0x92
        /// 0x01, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SatelliteCity> _satelliteCities = new global::System.Collections.Generic.List<SatelliteCity>();
        [global::ProtoBuf.ProtoMember(18, Name=@"satelliteCities", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SatelliteCity> satelliteCities
        {
            get { return _satelliteCities; }
        }
      
        private CampType _camp;
        /// <summary>
        /// Enum fields with TwosComplement are written as the varint of the enum's numeric value.
        /// Being required, the camp is written even when it holds the enum's zero value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CampType camp
        {
            get { return _camp; }
            set { _camp = value; }
        }
        private CityStatusType _cityStatus;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"cityStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CityStatusType cityStatus
        {
            get { return _cityStatus; }
            set { _cityStatus = value; }
        }
        /// <summary>
        /// Optional field whose initializer matches its DefaultValue of 0. The writer skips the
        /// field when it equals 0, and a reader that does not find tag 21 leaves 0 in place. A
        /// stored zero and an absent field therefore read back the same.
        /// </summary>
        private long _recoverAt = default(long);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"recoverAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long recoverAt
        {
            get { return _recoverAt; }
            set { _recoverAt = value; }
        }
        /// <summary>
        /// Same omit-on-zero rule as recoverAt. If both defence values are zero, neither tag 22 nor
        /// tag 23 appears in the output.
        /// </summary>
        private long _maxCityDefenceVal = default(long);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"maxCityDefenceVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long maxCityDefenceVal
        {
            get { return _maxCityDefenceVal; }
            set { _maxCityDefenceVal = value; }
        }
        private long _curCityDefenceVal = default(long);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"curCityDefenceVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long curCityDefenceVal
        {
            get { return _curCityDefenceVal; }
            set { _curCityDefenceVal = value; }
        }
        /// <summary>
        /// The initializer and the DefaultValue attribute must name the same member. The writer
        /// omits the field when it equals DefaultValue, and a reader that finds no tag 24 keeps the
        /// initializer value. If the two differed, a value equal to DefaultValue would be dropped
        /// on write and come back as the initializer value on read.
        /// </summary>
        private CampPosition _playerCampPosition = CampPosition.POSITION_MASSES;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"playerCampPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CampPosition.POSITION_MASSES)]
        public CampPosition playerCampPosition
        {
            get { return _playerCampPosition; }
            set { _playerCampPosition = value; }
        }
        /// <summary>
        /// Optional nested message handled like placedFlagAlliance: it is not written while null
        /// and stays null when tag 25 is missing.
        /// </summary>
        private CastleSkin _skinInfo = null;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"skinInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CastleSkin skinInfo
        {
            get { return _skinInfo; }
            set { _skinInfo = value; }
        }
        /// <summary>
        /// Same pairing rule as playerCampPosition. The initializer and DefaultValue both hold
        /// CAPITAL_POSITION_MASSES, so that value is never written under tag 26 (key 0xD0 0x01) and
        /// is restored by the initializer on read.
        /// </summary>
        private CapitalPosition _playerCapitalPosition = CapitalPosition.CAPITAL_POSITION_MASSES;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"playerCapitalPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CapitalPosition.CAPITAL_POSITION_MASSES)]
        public CapitalPosition playerCapitalPosition
        {
            get { return _playerCapitalPosition; }
            set { _playerCapitalPosition = value; }
        }
        /// <summary>
        /// Holds raw bytes of fields whose tags this class does not declare. protobuf-net fills it
        /// while reading and writes it back out when serializing, so data from a newer schema
        /// survives a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject creates the store on first use only when createIfMissing
        /// is true and otherwise returns the current reference, which may be null. Implementing the
        /// interface explicitly keeps the method off the class's public surface.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Alliance details embedded in MapCity under tag 17. All four fields are required, so each one
    /// is written even when it holds a default value.
    /// </summary>
    [global::System.SerializableAttribute]
    [global::ProtoBuf.ProtoContract(Name=@"PlacedFlagAlliance")]
    public class PlacedFlagAlliance : global::ProtoBuf.IExtensible
    {
        public PlacedFlagAlliance() {}
        
        private string _allianceTag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private string _allianceName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private string _allianceFlag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }
        private long _placedUntil;
        /// <summary>
        /// Signed varint like MapCity.defenseUntil: compact when non-negative, ten bytes when
        /// negative.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"placedUntil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long placedUntil
        {
            get { return _placedUntil; }
            set { _placedUntil = value; }
        }
        /// <summary>
        /// Unknown-field store that works the same way as MapCity's, scoped to this nested message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Standalone message for a war building on the map. Every field is required, so all twelve are
    /// always written.
    /// </summary>
    [global::System.SerializableAttribute]
    [global::ProtoBuf.ProtoContract(Name=@"MapCityWarBuilding")]
    public class MapCityWarBuilding : global::ProtoBuf.IExtensible
    {
        public MapCityWarBuilding() {}
        
        private uint _x;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }
        private uint _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }
        private CityWarId _cityid;
        /// <summary>
        /// Uses DataFormat.Default, so its encoding follows whatever contract CityWarId itself
        /// declares.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cityid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CityWarId cityid
        {
            get { return _cityid; }
            set { _cityid = value; }
        }
        private CityWarState _state;
        /// <summary>
        /// The state enum is written as the varint of its numeric value under key 0x20, which is (4
        /// &lt;&lt; 3) | 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CityWarState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private long _leftTime;
        /// <summary>
        /// Signed 64-bit varint: a negative value costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long leftTime
        {
            get { return _leftTime; }
            set { _leftTime = value; }
        }
        private string _allianceId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }
        private string _allianceTag;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private string _allianceName;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private string _allianceFlag;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }
        private string _buildingAid;
        /// <summary>
        /// Tag 10 with wire type 2 gives key 0x52; keys stay one byte through tag 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"buildingAid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string buildingAid
        {
            get { return _buildingAid; }
            set { _buildingAid = value; }
        }
        private uint _defTeamNum;
        /// <summary>
        /// Unsigned varint: the value 0 still takes one byte plus the key, because the field is
        /// required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"defTeamNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint defTeamNum
        {
            get { return _defTeamNum; }
            set { _defTeamNum = value; }
        }
        private long _wallHp;
        /// <summary>
        /// Signed 64-bit varint, so a negative value costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"wallHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long wallHp
        {
            get { return _wallHp; }
            set { _wallHp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Message for a capital tile. All ten fields are required and written in tag order.
    /// </summary>
    [global::System.SerializableAttribute]
    [global::ProtoBuf.ProtoContract(Name=@"MapCityWarCapital")]
    public class MapCityWarCapital : global::ProtoBuf.IExtensible
    {
        public MapCityWarCapital() {}
        
        private string _tileId;
        /// <summary>
        /// This message's identifier is a string at tag 1 rather than the unsigned coordinates,
        /// which follow at tags 2 and 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tileId
        {
            get { return _tileId; }
            set { _tileId = value; }
        }
        private uint _x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }
        private uint _y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }
        private uint _monsterPower;
        /// <summary>
        /// A uint varint takes at most five bytes; 4294967295 is written as FF FF FF FF 0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"monsterPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint monsterPower
        {
            get { return _monsterPower; }
            set { _monsterPower = value; }
        }
        private string _allianceId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }
        private string _allianceTag;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private string _allianceName;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private string _allianceFlag;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }
        private uint _reinforceCount;
        /// <summary>
        /// Unsigned count written as a varint; values below 128 take one byte after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"reinforceCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reinforceCount
        {
            get { return _reinforceCount; }
            set { _reinforceCount = value; }
        }
        private long _takenAt;
        /// <summary>
        /// Declared as a signed long here, while ResourceTileOwner.takenAt is a ulong, so moving a
        /// value between the two needs an explicit conversion.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"takenAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long takenAt
        {
            get { return _takenAt; }
            set { _takenAt = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message for an ordinary resource tile. Seven fields are required, and the holder details are
    /// optional in a nested message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapResource")]
    public class MapResource : global::ProtoBuf.IExtensible
    {
        public MapResource() {}
        
        private string _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }
        private uint _y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }
        private ResourceType _resourceType;
        /// <summary>
        /// The resource type enum is written as the varint of its numeric value under key 0x20.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"resourceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResourceType resourceType
        {
            get { return _resourceType; }
            set { _resourceType = value; }
        }
        private uint _resourceLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"resourceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint resourceLevel
        {
            get { return _resourceLevel; }
            set { _resourceLevel = value; }
        }
        private uint _resourceRemain;
        /// <summary>
        /// Unsigned varint, so the remaining amount cannot be negative on this type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"resourceRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint resourceRemain
        {
            get { return _resourceRemain; }
            set { _resourceRemain = value; }
        }
        private bool _taken;
        /// <summary>
        /// A bool is a one-byte varint, 0 or 1, under key 0x38, which is (7 &lt;&lt; 3) | 0. It is
        /// required, so false is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"taken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool taken
        {
            get { return _taken; }
            set { _taken = value; }
        }
        /// <summary>
        /// Optional nested message: it is not written while null and stays null when tag 8 is
        /// absent. The class itself ties no rule between this and the taken flag.
        /// </summary>
        private ResourceTileOwner _owner = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"owner", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResourceTileOwner owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holder details nested in MapResource under tag 8. There are seventeen required fields, so
    /// every one is always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResourceTileOwner")]
    public class ResourceTileOwner : global::ProtoBuf.IExtensible
    {
        public ResourceTileOwner() {}
        
        private string _playerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private string _playerName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private string _playerIcon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerIcon
        {
            get { return _playerIcon; }
            set { _playerIcon = value; }
        }
        private uint _playerLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }
        private ulong _takenAt;
        /// <summary>
        /// Unlike MapCityWarCapital.takenAt, this is an unsigned 64-bit varint and cannot hold
        /// negative values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"takenAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong takenAt
        {
            get { return _takenAt; }
            set { _takenAt = value; }
        }
        private ulong _expiredAt;
        /// <summary>
        /// Unsigned 64-bit varint like takenAt. The class does not check how it relates to takenAt.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"expiredAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong expiredAt
        {
            get { return _expiredAt; }
            set { _expiredAt = value; }
        }
        private string _marchTeamId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"marchTeamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }
        private ulong _marchTeamPower;
        /// <summary>
        /// Unsigned 64-bit varint; values of 2^63 and above take the full ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"marchTeamPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong marchTeamPower
        {
            get { return _marchTeamPower; }
            set { _marchTeamPower = value; }
        }
        private uint _marchTeamLoad;
        /// <summary>
        /// Unsigned 32-bit varint, at most five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"marchTeamLoad", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint marchTeamLoad
        {
            get { return _marchTeamLoad; }
            set { _marchTeamLoad = value; }
        }
        private double _gatherSpeedEffect;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"gatherSpeedEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double gatherSpeedEffect
        {
            get { return _gatherSpeedEffect; }
            set { _gatherSpeedEffect = value; }
        }
        private ulong _startTaken;
        /// <summary>
        /// Unsigned 64-bit varint, written even when zero because it is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"startTaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong startTaken
        {
            get { return _startTaken; }
            set { _startTaken = value; }
        }
        private string _allianceId;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }
        private string _allianceTag;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private string _allianceName;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private string _allianceFlag;
        /// <summary>
        /// Tag 15 is the last one with a one-byte key here: (15 &lt;&lt; 3) | 2 = 122, written as
        /// 0x7A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }
        private CampType _playerCamp;
        /// <summary>
        /// Tag 16 carrying a varint enum needs a two-byte key: (16 &lt;&lt; 3) | 0 = 128, written
        /// as 0x80 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"playerCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CampType playerCamp
        {
            get { return _playerCamp; }
            set { _playerCamp = value; }
        }
        private uint _cityLevel;
        /// <summary>
        /// Tag 17 varint key is (17 &lt;&lt; 3) | 0 = 136, written as 0x88 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"cityLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cityLevel
        {
            get { return _cityLevel; }
            set { _cityLevel = value; }
        }
        /// <summary>
        /// Unknown-field store that works the same way as in the other messages.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message for a super resource tile held by an alliance, with per-member holder entries in a
    /// repeated field.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MapSuperResource")]
    public class MapSuperResource : global::ProtoBuf.IExtensible
    {
        public MapSuperResource() {}
        
        private uint _x;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }
        private uint _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }
        private ResourceType _resourceType;
        /// <summary>
        /// Enum written as the varint of its numeric value under key 0x18, which is (3 &lt;&lt; 3)
        /// | 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"resourceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResourceType resourceType
        {
            get { return _resourceType; }
            set { _resourceType = value; }
        }
        private uint _resourceLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"resourceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint resourceLevel
        {
            get { return _resourceLevel; }
            set { _resourceLevel = value; }
        }
        private uint _resourceRemain;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"resourceRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint resourceRemain
        {
            get { return _resourceRemain; }
            set { _resourceRemain = value; }
        }
        private string _allianceId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }
        private string _allianceTag;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private string _allianceName;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private string _allianceFlag;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }
        /// <summary>
        /// Readonly repeated field handled like MapCity.satelliteCities. Decoded members are
        /// appended to this list, each one is written as a separate length-prefixed entry under key
        /// 0x52, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SuperResourceTileOwner> _members = new global::System.Collections.Generic.List<SuperResourceTileOwner>();
        [global::ProtoBuf.ProtoMember(10, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SuperResourceTileOwner> members
        {
            get { return _members; }
        }
      
        private long _attackedAt;
        /// <summary>
        /// Signed 64-bit varint: compact when non-negative, ten bytes when negative.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"attackedAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackedAt
        {
            get { return _attackedAt; }
            set { _attackedAt = value; }
        }
        private long _refreshAt;
        /// <summary>
        /// Same encoding as attackedAt. Being required, it is written even when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"refreshAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long refreshAt
        {
            get { return _refreshAt; }
            set { _refreshAt = value; }
        }
        /// <summary>
        /// Unknown-field store that works the same way as in the other messages, so undeclared tags
        /// on this message survive a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
