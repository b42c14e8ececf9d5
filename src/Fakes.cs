using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using common;
using proto_structs;

public enum DebuggerType { Common, Socket, GStatus }
public static class DebugLogger {
  public static void Log(object m, DebuggerType t = DebuggerType.Common) { Console.WriteLine("LOG " + m); }
  public static void LogError(object m, DebuggerType t = DebuggerType.Common) { Console.WriteLine("ERR " + m); }
  public static void LogException(Exception e, DebuggerType t = DebuggerType.Common) { Console.WriteLine("EXC " + e.Message); }
}
public class LuaFunc { public void call(params object[] a) {} }
public class LuaSt { public LuaFunc getFunction(string n) { return null; } }
public class LuaGameManager { public static LuaGameManager instance() { return new LuaGameManager(); } public LuaSt GetState() { return new LuaSt(); } }
namespace SLua { public class ByteArray { public ByteArray(byte[] b) {} } }
public class GUIMgr { public void ShowScreenLoading(bool s) { Console.WriteLine("mask " + s); } }
public class ApplicationProxy { public void SetServerTimeMS(ulong t) { Console.WriteLine("time " + t); } }
public class ProxyMgr { public ApplicationProxy ApplicationProxy = new ApplicationProxy(); }
public class ResMgr { public T LoadSync<T>(string n) where T : class { return null; } }
namespace EventKit { public class EventMgr { public event Action<EventId, object> PostHandler; public void Post(EventId id, object p) { Console.WriteLine("EVT " + id + " " + p); if (PostHandler != null) PostHandler(id, p); } } }
public static class App {
  public static EventKit.EventMgr EventMgr = new EventKit.EventMgr();
  public static GUIMgr GUIMgr = new GUIMgr();
  public static ProxyMgr ProxyMgr = new ProxyMgr();
  public static ResMgr ResMgr = new ResMgr();
}
public static class Prog {
  static bool Run(Func<bool> done) { var c = Stopwatch.StartNew(); while (!done()) { if (c.Elapsed.TotalSeconds > 10) return false; EngineHost.RunFrame(); Thread.Sleep(2); } return true; }
  public static int Main() {
    try { var ms = new MemoryStream(new byte[]{ 0x30, 0x02 }); var p = ProtoBuf.Serializer.Deserialize<RpPlayer>(ms); Console.WriteLine("read level " + p.level); } catch (Exception ex1) { Console.WriteLine("read fails: " + ex1.Message); }
    try { var ms = new MemoryStream(); ProtoBuf.Serializer.Serialize(ms, new RpCity{ id="c", name="n"}); Console.WriteLine("city ok"); } catch (Exception ex2) { Console.WriteLine("city fails: " + ex2.Message); }

    EngineHost.Configure("/tmp/scr/data", "/tmp/scr/pers");
    var posted = new List<EventId>();
    App.EventMgr.PostHandler += (id, p) => posted.Add(id);
    var server = new GameServer.GameServer(); server.Start(0);
    var sm = new GameObject("s").AddComponent<SocketMgr>(); sm.Init(); RsaProvider.Init();
    sm.Connect("127.0.0.1", server.Port);
    Console.WriteLine("connected " + Run(() => posted.Contains(EventId.ConnectSuccess)));
    RpRandomKey key = null; bool done = false;
    sm.AddListener(ResponseId.CLIENT_RANDOM_KEY, rp => key = (RpRandomKey)rp);
    var rq = RequestVO.Create<RqRandomKey>(); rq.publicKey = RsaProvider.PublicKey;
    sm.SendProto(RequestId.H_GET_CLIENT_RANDOM_KEY, rq.rqData.seqNum, rq, true, () => done = true);
    Console.WriteLine("rc " + Run(() => done));
    string k = Encoding.UTF8.GetString(RsaProvider.Decrypt(key.encryptedKey)); Console.WriteLine("key " + k);
    RpDeviceReg reg = null; done = false;
    sm.AddListener(ResponseId.DEVICE_REG, rp => reg = (RpDeviceReg)rp);
    var dr = RequestVO.Create<RqDeviceReg>(); dr.mobileId = "dev1"; dr.randomKey = k;
    sm.SendProto(RequestId.H_DEVICE_REG, dr.rqData.seqNum, dr, true, () => done = true);
    Console.WriteLine("reg " + Run(() => done) + " token " + reg.token + " user " + reg.user.id);
    RpRealmList realms = null; done = false;
    sm.AddListener(ResponseId.REALM_LIST, rp => realms = (RpRealmList)rp);
    var e = RequestVO.CreateEmpty(); sm.SendProto(RequestId.H_GET_REALM_LIST, e.seqNum, e, true, () => done = true);
    Console.WriteLine("realms " + Run(() => done) + " " + realms.realmList.Count + " " + realms.realmList[0].name + " hasPlayer " + realms.realmList[0].hasPlayer);
    var cu = RequestVO.Create<RqCreateUser>(); cu.realmId = 1; cu.camp = 1; cu.token = reg.token; done = false;
    bool loginData = false; object city = null;
    sm.AddListener(ResponseId.LOGIN_DATA, rp => loginData = true); sm.AddListener(ResponseId.CITY, rp => city = rp);
    sm.SendProto(RequestId.H_CREATE_USER, cu.rqData.seqNum, cu, true, () => done = true);
    Console.WriteLine("create " + Run(() => done) + " loginData " + loginData + " city " + ((RpCity)city).name);
    var gen = RequestVO.CreateEmpty(); done = false; object bl = null;
    sm.AddListener(ResponseId.MAIL_LIST, rp => bl = rp);
    sm.SendProto(RequestId.H_GET_MAIL_LIST, gen.seqNum, gen, true, () => done = true);
    Console.WriteLine("generic " + Run(() => done) + " " + (bl == null ? "none" : ((RpMailList)bl).mailList.Count.ToString()));
    var bad = RequestVO.Create<RqDeviceReg>(); bad.mobileId = "x"; bad.randomKey = "no"; bool failed = false;
    sm.SendProto(RequestId.H_DEVICE_REG, bad.rqData.seqNum, bad, true, null, () => failed = true);
    Console.WriteLine("bad " + Run(() => failed) + " err " + posted.Contains(EventId.RpErrorReceived));
    server.Stop();
    Console.WriteLine("lost " + Run(() => posted.Contains(EventId.ConnectionLost)));
    using (var http = new System.Net.Http.HttpClient()) {
      var s2 = new GameServer.GameServer(); s2.Start(0);
      var r = http.PostAsync("http://127.0.0.1:" + s2.Port + "/get_server", new System.Net.Http.FormUrlEncodedContent(new Dictionary<string,string>{{"version","1"}})).Result;
      Console.WriteLine("http " + (int)r.StatusCode + " " + r.Content.ReadAsStringAsync().Result);
      r = http.PostAsync("http://127.0.0.1:" + s2.Port + "/get_resource", new System.Net.Http.FormUrlEncodedContent(new Dictionary<string,string>())).Result;
      Console.WriteLine("res " + r.Content.ReadAsStringAsync().Result);
      s2.Stop();
    }
    return 0;
  }
}
namespace proto_structs { [ProtoBuf.ProtoContract] public class RpArenaInfo {} [ProtoBuf.ProtoContract] public class RpResearchList {} [ProtoBuf.ProtoContract] public class RpLuckyDrawPondInfoList {} }
