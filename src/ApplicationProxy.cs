using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

using proto_structs;

/// <summary>
/// What the application knows about where it runs: the device and platform account, the servers
/// chosen from the trampoline's list, the server clock (kept from every RC), the locale and the
/// trigger-tutorial record.
/// </summary>
public class ApplicationProxy : Proxy
{
    /// <summary>
    /// The trampoline's answer (JSON) to get_server.
    /// </summary>
    public class GetServerResponseVO
    {
        public bool status;
        public bool blocked;
        public string blockedcontent;
        public bool serverMaintenanced;
        /// <summary>
        /// True when the list is to be asked of another address, servers[0].getserver_addr (or
        /// login_addr).
        /// </summary>
        public bool jump;
        public string msg;
        public List<ServerAddressInfo> servers;
        /// <summary>
        /// Function ids the client hides on this server.
        /// </summary>
        public List<int> hidden_functions;
    }

    /// <summary>
    /// One game server of the list. Addresses are "host:port".
    /// </summary>
    public class ServerAddressInfo
    {
        public string login_addr;
        public string getserver_addr;
        public string res_addr;
        public string md5_addr;
        public string log_addr;
        public string chat_addr;
        public string chat_file_addr;
        /// <summary>
        /// When the server opened, in Unix seconds.
        /// </summary>
        public ulong open_time;
    }

    /// <summary>
    /// The setting that points the game's server addresses at another machine: the environment
    /// variable GAME_SERVER, "host:port" of the trampoline (the game server stand-in), for runs off
    /// a device. Unset, the addresses are the ones the code and the server list name.
    /// </summary>
    public const string SERVER_SETTING = "GAME_SERVER";

    private const string TRIGGER_FTE_PREF = "TriggerFTE_";
    private const ulong SECONDS_PER_DAY = 24 * 3600;

    public string mobileId = string.Empty;
    public string channel = string.Empty;
    public string userToken = string.Empty;
    public string appExt = string.Empty;
    public User user;

    public GetServerResponseVO getserverResponseVO;
    public string chat_server_addr = string.Empty;
    public string chat_file_addr = string.Empty;

    public bool isFirstLoginFinish = false;
    public bool isSendFTELog = false;
    public List<string> setting_list;

    private string mGetTrampolineIp = string.Empty;
    private string mGetTrampolinePort = string.Empty;
    private ulong mServerTimeMS;
    private float mServerTimeSyncAt;
    private ulong mServerOpenTime;
    private System.Random mRandom = new System.Random();

    public ApplicationProxy()
    {
        string host, port;
        if (GetServerSetting(out host, out port))
        {
            AppEnv.LocalResHttpServerUrl = host + ":" + port;
        }
    }

    public override void DoInit()
    {
    }

    public override void DoDestroy()
    {
    }

    #region locale

    public static Locale GetLocale()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        switch (culture.TwoLetterISOLanguageName)
        {
            case "fr": return Locale.FR;
            case "it": return Locale.IT;
            case "de": return Locale.DE;
            case "es": return Locale.ES;
            case "ja": return Locale.JA;
            case "tr": return Locale.TR;
            case "sv": return Locale.SV;
            case "ru": return Locale.RU;
            case "pt": return Locale.PT;
            case "ko": return Locale.KO;
            case "vi": return Locale.VI;
            case "pl": return Locale.PL;
            case "zh":
                return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") ? Locale.ZT : Locale.ZS;
            default: return Locale.EN;
        }
    }

    public static bool IsChineseLocale
    {
        get
        {
            Locale locale = GetLocale();
            return locale == Locale.ZS || locale == Locale.ZT;
        }
    }

    public Locale ApplicationLocale
    {
        get { return GetLocale(); }
    }

    #endregion

    #region servers

    /// <summary>
    /// The host and port GAME_SERVER names, if it is set.
    /// </summary>
    public static bool GetServerSetting(out string host, out string port)
    {
        host = null;
        port = null;
        string setting = Environment.GetEnvironmentVariable(SERVER_SETTING);
        if (string.IsNullOrEmpty(setting))
        {
            return false;
        }
        int split = setting.LastIndexOf(':');
        host = split < 0 ? setting : setting.Substring(0, split);
        port = split < 0 ? "1901" : setting.Substring(split + 1);
        return true;
    }

    /// <summary>
    /// The url with its host and port replaced by the GAME_SERVER setting, when it is set.
    /// </summary>
    public static string PointAtServerSetting(string url)
    {
        string host, port;
        if (!GetServerSetting(out host, out port))
        {
            return url;
        }
        UriBuilder builder = new UriBuilder(url);
        builder.Host = host;
        builder.Port = int.Parse(port);
        return builder.Uri.ToString();
    }

    public string GetTrampolineIp
    {
        get
        {
            string host, port;
            return GetServerSetting(out host, out port) ? host : mGetTrampolineIp;
        }
        set { mGetTrampolineIp = value; }
    }

    public string GetTrampolinePort
    {
        get
        {
            string host, port;
            return GetServerSetting(out host, out port) ? port : mGetTrampolinePort;
        }
        set { mGetTrampolinePort = value; }
    }

    public string ServerIp { get; private set; }
    public int ServerPort { get; private set; }
    public string ResourceServerIp { get; private set; }
    public string md5ServerAddress { get; private set; }
    public string LogServerIp { get; private set; }

    /// <summary>
    /// Picks one of the listed game servers at random (again on each call, so a reconnect may
    /// land on another) and takes its addresses.
    /// </summary>
    public void ChooseOneServer()
    {
        List<ServerAddressInfo> servers = getserverResponseVO.servers;
        ServerAddressInfo server = servers[mRandom.Next(servers.Count)];

        string ip;
        int port;
        Utils.HandleResponseAddressFormat(server.login_addr, out ip, out port);
        ServerIp = Utils.CompatibleIpAddress(ip);
        ServerPort = port;
        ResourceServerIp = string.IsNullOrEmpty(server.res_addr) ? AppEnv.LocalResHttpServerUrl : server.res_addr;
        md5ServerAddress = string.IsNullOrEmpty(server.md5_addr) ? ResourceServerIp : server.md5_addr;
        LogServerIp = server.log_addr;
        mServerOpenTime = server.open_time;
    }

    public bool IsFunctionHidden(int functionId)
    {
        return getserverResponseVO != null && getserverResponseVO.hidden_functions != null
            && getserverResponseVO.hidden_functions.Contains(functionId);
    }

    #endregion

    #region server time

    /// <summary>
    /// The server clock as an RC gave it; the time runs on from there by the real time since.
    /// </summary>
    public void SetServerTimeMS(ulong serverTimeMS)
    {
        mServerTimeMS = serverTimeMS;
        mServerTimeSyncAt = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Unix milliseconds on the server. Before the first RC it is this machine's clock.
    /// </summary>
    public ulong CurrentServerTimeMS
    {
        get
        {
            if (mServerTimeMS == 0)
            {
                return (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            }
            return mServerTimeMS + (ulong)((Time.realtimeSinceStartup - mServerTimeSyncAt) * 1000);
        }
    }

    /// <summary>
    /// Unix seconds on the server.
    /// </summary>
    public uint CurrentServerTime
    {
        get { return (uint)(CurrentServerTimeMS / 1000); }
    }

    public DateTime ServerDateTime
    {
        get { return DateTimeOffset.FromUnixTimeMilliseconds((long)CurrentServerTimeMS).UtcDateTime; }
    }

    public string GetServerDate()
    {
        return ServerDateTime.ToString("yyyy-MM-dd");
    }

    public string GetServerClock()
    {
        return ServerDateTime.ToString("HH:mm:ss");
    }

    /// <summary>
    /// Whole seconds from time (Unix seconds) to now; 0 for a time still to come.
    /// </summary>
    public ulong SecondsSince(double time)
    {
        double seconds = CurrentServerTime - time;
        return seconds > 0 ? (ulong)seconds : 0;
    }

    /// <summary>
    /// Seconds from now to time (Unix seconds); 0 once it has passed.
    /// </summary>
    public ulong SecondsRemain(ulong time)
    {
        ulong now = CurrentServerTime;
        return time > now ? time - now : 0;
    }

    public ulong RemainTime(ulong endTime)
    {
        return SecondsRemain(endTime);
    }

    /// <summary>
    /// Seconds, with the fraction, from time (Unix seconds) to now; negative before it.
    /// </summary>
    public float DurationSince(double time)
    {
        return (float)(CurrentServerTimeMS / 1000.0 - time);
    }

    /// <summary>
    /// Milliseconds from timeMS (Unix milliseconds) to now; 0 before it.
    /// </summary>
    public ulong DurationSinceMs(ulong timeMS)
    {
        ulong now = CurrentServerTimeMS;
        return now > timeMS ? now - timeMS : 0;
    }

    /// <summary>
    /// The start of the current game day, which begins at hour o'clock (server time): today's at
    /// that hour if it has passed, else yesterday's.
    /// </summary>
    public ulong GetNewDayTime(int hour)
    {
        ulong now = CurrentServerTime;
        ulong dayStart = GetTodayTimestamp(hour);
        return dayStart > now ? dayStart - SECONDS_PER_DAY : dayStart;
    }

    /// <summary>
    /// Today at hour o'clock (server time), in Unix seconds.
    /// </summary>
    public ulong GetTodayTimestamp(int hour)
    {
        ulong now = CurrentServerTime;
        return now - now % SECONDS_PER_DAY + (ulong)hour * 3600;
    }

    /// <summary>
    /// Whole days since the chosen server opened.
    /// </summary>
    public int HowManyDaysFromServerOpen()
    {
        ulong now = CurrentServerTime;
        return now > mServerOpenTime ? (int)((now - mServerOpenTime) / SECONDS_PER_DAY) : 0;
    }

    #endregion

    #region tutorial

    /// <summary>
    /// The trigger tutorials this account has been through, kept on the device per account.
    /// </summary>
    public bool CheckTriggerFTERecord(string fte)
    {
        return PlayerPrefs.GetInt(TRIGGER_FTE_PREF + mobileId + "_" + fte, 0) == 1;
    }

    public void SaveTriggerFTE(string fte)
    {
        PlayerPrefs.SetInt(TRIGGER_FTE_PREF + mobileId + "_" + fte, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Tells the log server a tutorial step was reached, while the tutorial runs.
    /// </summary>
    public void SendFTELog(string logId)
    {
        if (!isSendFTELog || string.IsNullOrEmpty(LogServerIp))
        {
            return;
        }
        Dictionary<string, string> form = new Dictionary<string, string>();
        form.Add("mobileId", mobileId);
        form.Add("step", logId);
        form.Add("time", CurrentServerTime.ToString());
        App.TaskMgr.Exec(new HttpWebUploadFormTask("http://" + LogServerIp + "/post_fte_log", form).Exec());
    }

    #endregion
}
