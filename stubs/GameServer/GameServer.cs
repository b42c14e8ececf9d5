// Stand-in for the game server: listens on one loopback port and tells the protocol of each
// connection by its first byte. An ASCII letter starts an HTTP request (the trampoline and
// server list, the resource indices, the log posts, each post a line on its output); anything
// else is the game socket, handled by a GameSession. The addresses it gives out are the one the
// client reached it at.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using common;

namespace GameServer
{
    public class GameServer : IDisposable
    {
        /// <summary>
        /// The trampoline port the client code names.
        /// </summary>
        public const int DEFAULT_PORT = 1901;

        /// <summary>
        /// The resource indices get_resource gives, by key: the folder and the index file in it.
        /// The design tables ("0") are the data folder's gds/*.csv, each at
        /// /gds/NAME/MD5_SIZE under the descriptor's "NAME": "MD5_SIZE"; the locale ("1") has a
        /// descriptor naming no file, and the asset list ("3") names no file to download: the
        /// locale and assets the client ships with are the current ones.
        /// </summary>
        private static readonly string[][] RESOURCE_INDICES =
        {
            new[] { "0", "/gds", "descriptor.json" },
            new[] { "1", "/locale", "descriptor.json" },
            new[] { "3", "/assets", "FileList.txt" },
        };

        /// <summary>
        /// The files served by path: the index files and the design tables they name.
        /// </summary>
        private readonly Dictionary<string, byte[]> mResources = new Dictionary<string, byte[]>();

        private TcpListener mListener;
        private Thread mAcceptThread;
        private volatile bool mRunning;
        private readonly List<TcpClient> mClients = new List<TcpClient>();

        /// <summary>
        /// The accounts and players, shared by all connections.
        /// </summary>
        public ServerState State { get; private set; }

        /// <summary>
        /// The connections open now, each with the player logged in on it.
        /// </summary>
        private readonly List<GameSession> mSessions = new List<GameSession>();

        /// <summary>
        /// The design tables by name (gds/NAME.csv), read on first use.
        /// </summary>
        private readonly Dictionary<string, List<Dictionary<string, string>>> mTables = new Dictionary<string, List<Dictionary<string, string>>>();

        private readonly string mDataFolder;

        /// <summary>
        /// The client's data folder (src/Data) the server reads its tables and world map from.
        /// </summary>
        public string DataFolder
        {
            get { return mDataFolder; }
        }

        public int Port { get; private set; }

        public ulong OpenTime { get; private set; }

        /// <summary>
        /// dataFolder: the client's data folder (src/Data), whose design tables the server hands
        /// out; null finds src/Data above the program's folder.
        /// </summary>
        public GameServer(string dataFolder = null)
        {
            dataFolder = dataFolder ?? FindDataFolder();
            if (dataFolder == null)
            {
                throw new DirectoryNotFoundException("no src/Data found above " + AppContext.BaseDirectory);
            }
            var tables = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (string file in Directory.GetFiles(Path.Combine(dataFolder, "gds"), "*.csv"))
            {
                byte[] content = File.ReadAllBytes(file);
                string storage = Md5(content) + "_" + content.Length;
                tables[Path.GetFileName(file)] = storage;
                mResources["/gds/" + Path.GetFileName(file) + "/" + storage] = content;
            }
            mResources["/gds/descriptor.json"] = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tables));
            mResources["/locale/descriptor.json"] = Encoding.UTF8.GetBytes("{}");
            mResources["/assets/FileList.txt"] = new byte[0];
            mDataFolder = dataFolder;
            State = new ServerState();
            OpenTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// Starts listening on 127.0.0.1:port; port 0 takes a free one (see Port).
        /// </summary>
        public void Start(int port)
        {
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
            mRunning = true;
            mAcceptThread = new Thread(AcceptLoop);
            mAcceptThread.IsBackground = true;
            mAcceptThread.Start();
        }

        public void Stop()
        {
            if (!mRunning)
            {
                return;
            }
            mRunning = false;
            mListener.Stop();
            lock (mClients)
            {
                foreach (var client in mClients)
                {
                    client.Close();
                }
                mClients.Clear();
            }
            mAcceptThread.Join();
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// One line on the server's output.
        /// </summary>
        public void Log(string line)
        {
            Console.WriteLine(line);
        }

        public void AddSession(GameSession session)
        {
            lock (mSessions)
            {
                mSessions.Add(session);
            }
        }

        public void RemoveSession(GameSession session)
        {
            lock (mSessions)
            {
                mSessions.Remove(session);
            }
        }

        /// <summary>
        /// Sends a message to each connection whose player the filter takes (a chat line to its
        /// channel, a mail to its recipient).
        /// </summary>
        public void Push(Predicate<PlayerState> to, ResponseId responseId, object message)
        {
            List<GameSession> sessions;
            lock (mSessions)
            {
                sessions = new List<GameSession>(mSessions);
            }
            foreach (GameSession session in sessions)
            {
                if (session.Player != null && to(session.Player))
                {
                    try
                    {
                        session.Send(responseId, message);
                    }
                    catch (IOException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The rows of the design table gds/NAME.csv, each by its header's column names.
        /// </summary>
        public List<Dictionary<string, string>> Table(string name)
        {
            lock (mTables)
            {
                List<Dictionary<string, string>> rows;
                if (!mTables.TryGetValue(name, out rows))
                {
                    rows = new List<Dictionary<string, string>>();
                    string[] lines = File.ReadAllLines(Path.Combine(mDataFolder, "gds", name + ".csv"));
                    string[] header = lines[0].Split(',');
                    for (int i = 1; i < lines.Length; i++)
                    {
                        if (lines[i].Length == 0)
                        {
                            continue;
                        }
                        string[] cells = lines[i].Split(',');
                        var row = new Dictionary<string, string>();
                        for (int c = 0; c < header.Length; c++)
                        {
                            row[header[c]] = c < cells.Length ? cells[c] : string.Empty;
                        }
                        rows.Add(row);
                    }
                    mTables[name] = rows;
                }
                return rows;
            }
        }

        private void AcceptLoop()
        {
            while (mRunning)
            {
                TcpClient client;
                try
                {
                    client = mListener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    // Stop came between the loop's check and the accept.
                    return;
                }
                lock (mClients)
                {
                    mClients.Add(client);
                }
                Thread thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] first = new byte[1];
                if (client.Client.Receive(first, 0, 1, SocketFlags.Peek) < 1)
                {
                    return;
                }
                string host = ((IPEndPoint)client.Client.LocalEndPoint).Address.ToString();
                if (first[0] >= 'A' && first[0] <= 'Z')
                {
                    ServeHttp(stream, host);
                }
                else
                {
                    new GameSession(this, stream).Run();
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("game server: " + e);
            }
            finally
            {
                client.Close();
                lock (mClients)
                {
                    mClients.Remove(client);
                }
            }
        }

        #region http

        private void ServeHttp(Stream stream, string host)
        {
            string requestLine = ReadLine(stream);
            int contentLength = 0;
            string line;
            while ((line = ReadLine(stream)).Length > 0)
            {
                int split = line.IndexOf(':');
                if (split > 0 && line.Substring(0, split).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                {
                    contentLength = int.Parse(line.Substring(split + 1).Trim());
                }
            }
            byte[] body = new byte[contentLength];
            int read = 0;
            while (read < contentLength)
            {
                int n = stream.Read(body, read, contentLength - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }

            string[] parts = requestLine.Split(' ');
            string method = parts[0];
            string path = parts.Length > 1 ? parts[1] : "/";
            int query = path.IndexOf('?');
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }

            int status = 200;
            byte[] response;
            string address = host + ":" + Port;
            if (path == "/get_server")
            {
                response = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(ServerList(address)));
            }
            else if (path == "/get_resource")
            {
                response = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(ResourceIndices()));
            }
            else if (method == "GET")
            {
                response = ReadResource(path);
                if (response == null)
                {
                    status = 404;
                    response = Encoding.UTF8.GetBytes("not found");
                }
            }
            else
            {
                Log("post " + path + " " + Encoding.UTF8.GetString(body).Replace("\r", string.Empty).Replace("\n", "\\n"));
                response = Encoding.UTF8.GetBytes("ok");
            }

            string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n"
                + "Content-Length: " + response.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(response, 0, response.Length);
            stream.Flush();
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder builder = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                {
                    builder.Append((char)b);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// The trampoline's answer: open, one server, every address this one.
        /// </summary>
        private object ServerList(string address)
        {
            var server = new Dictionary<string, object>();
            server["login_addr"] = address;
            server["res_addr"] = address;
            server["md5_addr"] = address;
            server["log_addr"] = address;
            server["chat_addr"] = address;
            server["chat_file_addr"] = address;
            server["open_time"] = OpenTime;

            var response = new Dictionary<string, object>();
            response["status"] = true;
            response["blocked"] = false;
            response["serverMaintenanced"] = false;
            response["jump"] = false;
            response["msg"] = string.Empty;
            response["servers"] = new List<object> { server };
            return response;
        }

        private object ResourceIndices()
        {
            var indices = new Dictionary<string, object>();
            foreach (var entry in RESOURCE_INDICES)
            {
                var vo = new Dictionary<string, string>();
                vo["index"] = entry[2];
                vo["path"] = entry[1];
                vo["md5"] = Md5(mResources[entry[1] + "/" + entry[2]]);
                indices[entry[0]] = vo;
            }
            return indices;
        }

        /// <summary>
        /// The file served at path, or null.
        /// </summary>
        private byte[] ReadResource(string path)
        {
            byte[] content;
            return mResources.TryGetValue(Uri.UnescapeDataString(path), out content) ? content : null;
        }

        private static string Md5(byte[] content)
        {
            return Convert.ToHexString(MD5.HashData(content)).ToLowerInvariant();
        }

        private static string FindDataFolder()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "src", "Data");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }

        #endregion
    }
}
