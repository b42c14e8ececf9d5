namespace common
{
    /// <summary>
    /// The error codes the server puts in RpError.errorId and RpRE.errorId. Only the codes the
    /// client tells apart are named; any other number reaches the default branch of a switch.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ErrorId")]
    public enum ErrorId
    {
      [global::ProtoBuf.ProtoEnum(Name=@"E_KICK_OFF_BY_ANOTHER_DEV", Value=1)]
      E_KICK_OFF_BY_ANOTHER_DEV = 1,

      [global::ProtoBuf.ProtoEnum(Name=@"E_USER_NOT_EXIST_FOR_ID", Value=2)]
      E_USER_NOT_EXIST_FOR_ID = 2,

      [global::ProtoBuf.ProtoEnum(Name=@"E_GOLD_NOT_SATISFIED", Value=3)]
      E_GOLD_NOT_SATISFIED = 3,

      [global::ProtoBuf.ProtoEnum(Name=@"E_BAN_TO_POST", Value=4)]
      E_BAN_TO_POST = 4,

      /// <summary>
      /// The request did not pass the server's session check (no random key, or a wrong one).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"E_FALIED_AUTH_MIDDLEWARE", Value=5)]
      E_FALIED_AUTH_MIDDLEWARE = 5,

      [global::ProtoBuf.ProtoEnum(Name=@"E_OVER_BOOKMARK_LIMIT_ERROR", Value=6)]
      E_OVER_BOOKMARK_LIMIT_ERROR = 6,

      [global::ProtoBuf.ProtoEnum(Name=@"E_POST_SEND_VALIDATION_SMS", Value=7)]
      E_POST_SEND_VALIDATION_SMS = 7,

      [global::ProtoBuf.ProtoEnum(Name=@"E_POST_BIND_MOBILE", Value=8)]
      E_POST_BIND_MOBILE = 8,

      [global::ProtoBuf.ProtoEnum(Name=@"E_LOGIN_SDK_ERROR", Value=9)]
      E_LOGIN_SDK_ERROR = 9,
    }
}
