/*
 * Defines the protobuf-net contract RqSevenGoalGet with four required fields: an RqData value, a
 * type string, and two int values, id and parameter.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"RqSevenGoalGet")]
	public partial class RqSevenGoalGet : ProtoBuf.IExtensible
	{
		public RqSevenGoalGet()
		{}
		
		private RqData _rqData;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RqData rqData
		{
			get { return _rqData; }
            set { _rqData = value;}
		}

		private string _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string type
		{
			get { return _type; }
            set { _type = value;}
		}

		private int _id;
		/// <summary>
		/// TwosComplement writes an int as a plain varint, so 300 becomes the two bytes AC 02. Any
		/// negative value, such as -1, takes the full ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
            set { _id = value;}
		}

		private int _parameter;
		/// <summary>
		/// Uses the same encoding as id. Because the field is required, a parameter of zero is
		/// still written rather than left out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"parameter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int parameter
		{
			get { return _parameter; }
            set { _parameter = value;}
		}
		IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
