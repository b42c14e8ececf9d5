/*
 * These are protobuf-net contract classes for the Unit and User messages. ProtoMember numbers are
 * the field numbers used in the encoded data. Unit carries a repeated list of LevelInfo. User
 * carries a required id, realm and creation time, plus an optional totalCharge and rated that
 * default to zero and false. Both implement IExtensible, so fields this code does not declare are
 * kept in extensionObject rather than lost.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace proto_structs
{
    [global::ProtoBuf.ProtoContract(Name=@"Unit")]
    [global::System.Serializable]
    public class Unit : global::ProtoBuf.IExtensible
    {
        public Unit() {}
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The list is readonly with only a getter, so deserialization adds items to this existing
        /// list instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LevelInfo> _LevelList = new global::System.Collections.Generic.List<LevelInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"LevelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LevelInfo> LevelList
        {
            get { return _LevelList; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"User")]
    [global::System.Serializable]
    public class User : global::ProtoBuf.IExtensible
    {
        public User() {}
        
        private string _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _currentRealmId;
        /// <summary>
        /// FixedSize encodes this uint as a fixed 4 bytes, and the ulong fields below as 8 bytes,
        /// whatever their value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"currentRealmId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint currentRealmId
        {
            get { return _currentRealmId; }
            set { _currentRealmId = value; }
        }
        private ulong _createdAt;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"createdAt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong createdAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }
        private ulong _totalCharge = default(ulong);
        /// <summary>
        /// Optional with a default of 0, so protobuf-net omits the field when it equals 0, and it
        /// reads back as 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"totalCharge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong totalCharge
        {
            get { return _totalCharge; }
            set { _totalCharge = value; }
        }
        private bool _rated = default(bool);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool rated
        {
            get { return _rated; }
            set { _rated = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
