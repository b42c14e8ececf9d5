/*
 * Static voice settings: service credentials, request timeout, storage folders under the
 * persistent data path, record file suffix and temp file name, and length and playback volume
 * limits.
 */
using UnityEngine;

public class VoiceConfig
{
    public static string gVoice_GameID = "YOUR_GVOICE_GAME_ID";
    public static string gVoice_GameKey = "YOUR_GVOICE_GAME_KEY";
    public static int timeOutMs = 15000;
    public static string voieceFolderPrefix = Application.persistentDataPath;
    public static int maxVoiceLen = 11000;
    public const string recordSuffix = ".rdat";
    public static string voiceTempFloderName = "Voice_Temp";
    public static string voiceStoreFloderName = "Voice";
    public static int speakVolum = 200;
    public static string tempRecordFileName = "tmpRecord.rdat";
}
