using System.IO;
using common;
using ProtoBuf;
using proto_structs;

/// <summary>
/// Sends the Lua layer's requests. Lua encodes a request's own fields (those after rqData, which
/// is field 1 of every request); SendRequest puts a fresh rqData in front and sends the request
/// through SocketMgr like any other, so its answer is matched by seqNum as usual. Responses reach
/// Lua through OnProtobufCallBack.
/// </summary>
public class LuaNetWorkManager
{
    /// <summary>
    /// A request whose fields after rqData are kept as Lua encoded them and written back unread.
    /// </summary>
    [ProtoContract]
    private class LuaRequest : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    public static void SendRequest(RequestId requestId, byte[] fields, bool showMask)
    {
        LuaRequest request = Serializer.Deserialize<LuaRequest>(new MemoryStream(fields));
        request.rqData = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(requestId, request.rqData.seqNum, request, showMask);
    }
}
