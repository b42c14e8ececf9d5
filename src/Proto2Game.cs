/// <summary>
/// Numbers the server and the tables share with the game: a notification's kind (the
/// notification table's noti_lnpn) and the functions the server may hide (hidden_functions).
/// </summary>
public static class Proto2Game
{
    public enum enum_notification_message_type
    {
        LOCAL_NOTI = 1,
        PUSH_NOTI = 2,
    }

    public enum Function
    {
        FunctionOfficialForum = 1,
        FunctionGiftCode = 2,
        FunctionContactGM = 3,
    }
}
