/*
 * Describes one purchasable offer as a protobuf-net message: its id, time window, rewards, display
 * texts and images, price, type, discount, purchase limits and position. The serializer creates an
 * instance with the parameterless constructor, fills it through the property setters, and reads
 * the getters when writing. The numbers in the ProtoMember attributes fix the wire layout, not the
 * order of the properties. Fields this type does not declare are kept in the extension object, so
 * they survive a read-write round trip.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Offer")]
  public class Offer : global::ProtoBuf.IExtensible
  {
    public Offer() {}
    
    private string _id;
    /// <summary>
    /// IsRequired = true on this member and the other scalar members makes protobuf-net write them
    /// even when they hold the type's default, so a zero number still appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _startTime;
    /// <summary>
    /// TwosComplement writes the long as a plain varint: 1 takes one byte, but a negative value
    /// such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private long _endTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    /// <summary>
    /// This repeated field has only a getter. Protobuf-net adds each decoded Reward to this list,
    /// and each Reward is written as its own field-4 sub-message. The list is created here, so an
    /// offer with no rewards reads back with an empty list, not null.
    /// </summary>
    private readonly List<Reward> _rewards = new List<Reward>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Reward> rewards
    {
      get { return _rewards; }
    }
  
    private string _giftName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"giftName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string giftName
    {
      get { return _giftName; }
      set { _giftName = value; }
    }
    private string _discribe;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"discribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string discribe
    {
      get { return _discribe; }
      set { _discribe = value; }
    }
    private string _offerPrice;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"offerPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string offerPrice
    {
      get { return _offerPrice; }
      set { _offerPrice = value; }
    }
    private uint _offerType;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"offerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint offerType
    {
      get { return _offerType; }
      set { _offerType = value; }
    }
    private uint _discount;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint discount
    {
      get { return _discount; }
      set { _discount = value; }
    }
    private uint _buyLimit;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"buyLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buyLimit
    {
      get { return _buyLimit; }
      set { _buyLimit = value; }
    }
    private string _bigBgImage;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"bigBgImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bigBgImage
    {
      get { return _bigBgImage; }
      set { _bigBgImage = value; }
    }
    private string _paymentImage;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"paymentImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string paymentImage
    {
      get { return _paymentImage; }
      set { _paymentImage = value; }
    }
    private uint _giftPosition;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"giftPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint giftPosition
    {
      get { return _giftPosition; }
      set { _giftPosition = value; }
    }
    private uint _buyTimes;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buyTimes
    {
      get { return _buyTimes; }
      set { _buyTimes = value; }
    }
    /// <summary>
    /// Holds fields from the stream whose numbers match no member here, so they are written back
    /// unchanged when this offer is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Called by protobuf-net. The helper creates the store on first use only when createIfMissing
    /// is true; otherwise it can return null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
