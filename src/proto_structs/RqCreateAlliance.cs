/*
 * Protobuf-net contract built from auto-properties. Unlike the request classes that use backing
 * fields, every member here, including rqData, is marked optional, so any property left null is
 * simply not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// Founds an alliance (H_CREATE_ALLIANCE): its name, its tag and its banner's flag string.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RqCreateAlliance")]
    public class RqCreateAlliance : IExtensible
    {
        /// <summary>
        /// Backing store for fields that protobuf-net reads but this class does not declare. It is
        /// filled only through GetExtensionObject and is what lets those fields be written back
        /// unchanged.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"tag", DataFormat = DataFormat.Default)]
        public string tag { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"flag", DataFormat = DataFormat.Default)]
        public string flag { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
