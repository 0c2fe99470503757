using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using msg_class;

namespace LuaFramework
{
    /// <summary>
    /// The client's transport. Each message travels as one frame: a 4-byte big-endian length, then the
    /// message's own bytes (which begin with its msgid). A message goes over the game server's socket
    /// while one is connected, else it is POSTed to the login server (AppConst.HttpUrl); an http reply
    /// holds zero or more frames. Received frames wait in a queue until Update (MessageManager.Update,
    /// on the main thread) hands each to MessageManager's IProtocol (Unmarshal, then Process).
    /// </summary>
    public class NetworkManager
    {
        private static NetworkManager m_instance;
        private static readonly HttpClient m_http = new HttpClient();

        private TcpClient m_client;
        private NetworkStream m_stream;
        private NetManager.EventNetOperaete m_connectCallback;
        private readonly ConcurrentQueue<byte[]> m_recvQueue = new ConcurrentQueue<byte[]>();
        private readonly ConcurrentQueue<Action> m_events = new ConcurrentQueue<Action>();
        private bool m_bHeartBeat = false;
        private float m_fLastRecv = 0f;

        public static NetworkManager Instance()
        {
            if (m_instance == null)
            {
                m_instance = new NetworkManager();
            }
            return m_instance;
        }

        /// <summary>Whether the socket to a game server is connected.</summary>
        public bool IsConnected
        {
            get { return m_stream != null; }
        }

        /// <summary>Starts the clock of the server's silence afresh.</summary>
        public void Init()
        {
            m_fLastRecv = Time.realtimeSinceStartup;
        }

        public void Clear()
        {
            DisConnect(0);
            byte[] frame;
            while (m_recvQueue.TryDequeue(out frame))
            {
            }
            Action act;
            while (m_events.TryDequeue(out act))
            {
            }
        }

        /// <summary>
        /// Opens the socket to a game server; callback(true/false) tells, on the main thread, whether it connected.
        /// </summary>
        public void SendConnect(string ip, int port, NetManager.EventNetOperaete callback)
        {
            Close();
            TcpClient client = new TcpClient();
            m_client = client;
            m_connectCallback = callback;
            client.BeginConnect(ip, port, (IAsyncResult ar) =>
            {
                bool bOK = false;
                try
                {
                    client.EndConnect(ar);
                    bOK = true;
                }
                catch (Exception e)
                {
                    Debug.LogWarning("connect " + ip + ":" + port + " failed: " + e.Message);
                }
                m_events.Enqueue(() =>
                {
                    if (client != m_client)
                    {
                        return;
                    }
                    if (bOK)
                    {
                        m_stream = client.GetStream();
                        m_bHeartBeat = true;
                        m_fLastRecv = Time.realtimeSinceStartup;
                        Thread reader = new Thread(() => Receive(client));
                        reader.IsBackground = true;
                        reader.Start();
                    }
                    else
                    {
                        Close();
                    }
                    if (callback != null)
                    {
                        callback(bOK);
                    }
                });
            }, null);
        }

        public void DisConnect(int nReason)
        {
            DisConnect(nReason, null);
        }

        public void DisConnect(int nReason, NetManager.EventNetOperaete callback)
        {
            Close();
            if (callback != null)
            {
                callback(true);
            }
        }

        private void Close()
        {
            TcpClient client = m_client;
            m_client = null;
            m_stream = null;
            m_connectCallback = null;
            if (client != null)
            {
                client.Close();
            }
        }

        public void Send(ushort msgid, byte[] bytes)
        {
            NetworkStream stream = m_stream;
            if (stream == null)
            {
                SendHttpTo(AppConst.HttpUrl, msgid, bytes);
                return;
            }
            try
            {
                byte[] frame = Frame(bytes);
                stream.Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                Debug.LogWarning("send " + msgid + " failed: " + e.Message);
            }
        }

        /// <summary>POSTs the message's frame to url; the frames of the reply are dispatched like the socket's.</summary>
        public void SendHttpTo(string url, ushort msgid, byte[] bytes)
        {
            ByteArrayContent content = new ByteArrayContent(Frame(bytes));
            m_http.PostAsync(url, content).ContinueWith(t =>
            {
                try
                {
                    byte[] reply = t.Result.Content.ReadAsByteArrayAsync().Result;
                    MemoryStream input = new MemoryStream(reply);
                    byte[] frame;
                    while ((frame = ReadFrame(input)) != null)
                    {
                        m_recvQueue.Enqueue(frame);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarning("http " + msgid + " to " + url + " failed: " + e.GetBaseException().Message);
                }
            });
        }

        public void SendHttpHeartBeat()
        {
            http_heart_beat_c2s.Data data = MessageSender.Http_heart_beat_c2s_data;
            SendHttpTo(AppConst.HttpUrl, http_heart_beat_c2s.MSGID, data.ToBytes());
        }

        /// <summary>The answer to an http heart beat: the server is there.</summary>
        public void http_heartbeat(object message)
        {
            m_fLastRecv = Time.realtimeSinceStartup;
        }

        /// <summary>Whether the game server has gone silent past its time-out: nothing (not even a heart beat)
        /// has come from it for longer than the room's answer time (GameDefine.ROOMDELAYTIME).</summary>
        public bool HttpTimeOut()
        {
            return Time.realtimeSinceStartup - m_fLastRecv > GameDefine.ROOMDELAYTIME;
        }

        /// <summary>Stops watching the game server's heart beat for its time-out.</summary>
        public void StopHearBeat()
        {
            m_bHeartBeat = false;
        }

        /// <summary>
        /// Runs on the main thread: connection events, then every whole frame received; a game server
        /// that has sent nothing (not even a heart beat) for GameDefine.MAX_HEART_BEAT seconds is dropped.
        /// </summary>
        public void Update()
        {
            Action act;
            while (m_events.TryDequeue(out act))
            {
                act();
            }
            byte[] frame;
            while (m_recvQueue.TryDequeue(out frame))
            {
                m_fLastRecv = Time.realtimeSinceStartup;
                Dispatch(frame);
            }
            if (m_stream != null && m_bHeartBeat && Time.realtimeSinceStartup - m_fLastRecv > GameDefine.MAX_HEART_BEAT)
            {
                Debug.LogWarning("game server heart beat timed out");
                Dropped(m_client);
            }
        }

        private void Dispatch(byte[] bytes)
        {
            if (bytes.Length < 2)
            {
                return;
            }
            ushort msgid = (ushort)((bytes[0] << 8) | bytes[1]);
            IProtocol protocol = null;
            MessageManager.Instance().GetMsg(msgid, out protocol);
            if (protocol == null)
            {
                Debug.LogWarning("no message class for msgid " + msgid);
                return;
            }
            try
            {
                protocol.Process(protocol.Unmarshal(bytes));
                TaskMgr.Instance().CheckFlag(msgid);
            }
            catch (Exception e)
            {
                Debug.LogError("msgid " + msgid + ": " + e);
            }
        }

        private void Receive(TcpClient client)
        {
            try
            {
                Stream stream = client.GetStream();
                byte[] frame;
                while ((frame = ReadFrame(stream)) != null)
                {
                    m_recvQueue.Enqueue(frame);
                }
            }
            catch (Exception e)
            {
                if (client == m_client)
                {
                    Debug.LogWarning("socket closed: " + e.Message);
                }
            }
            m_events.Enqueue(() => Dropped(client));
        }

        /// <summary>The connection is lost: it is closed and its connect callback hears false.</summary>
        private void Dropped(TcpClient client)
        {
            if (client != m_client)
            {
                return;
            }
            NetManager.EventNetOperaete callback = m_connectCallback;
            Close();
            if (callback != null)
            {
                callback(false);
            }
        }

        public static byte[] Frame(byte[] bytes)
        {
            byte[] frame = new byte[bytes.Length + 4];
            frame[0] = (byte)(bytes.Length >> 24);
            frame[1] = (byte)(bytes.Length >> 16);
            frame[2] = (byte)(bytes.Length >> 8);
            frame[3] = (byte)bytes.Length;
            Buffer.BlockCopy(bytes, 0, frame, 4, bytes.Length);
            return frame;
        }

        /// <summary>The next whole frame's message bytes, or null at the end of the stream.</summary>
        public static byte[] ReadFrame(Stream stream)
        {
            byte[] head = ReadFully(stream, 4);
            if (head == null)
            {
                return null;
            }
            int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
            byte[] body = ReadFully(stream, length);
            if (body == null)
            {
                throw new EndOfStreamException("frame of " + length + " bytes cut short");
            }
            return body;
        }

        private static byte[] ReadFully(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    if (read == 0)
                    {
                        return null;
                    }
                    throw new EndOfStreamException("frame cut short");
                }
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// The auth that a request sent by http carries: the role, the message id and
        /// md5(role id + auth key + message id), which the server computes again to check it.
        /// </summary>
        public http_auth GetHttpAuth(int msgid)
        {
            uint httpid = (uint)msgid;
            ulong roleid = AccountInfoMgr.Instance() != null ? AccountInfoMgr.Instance().PlayerID : 0;
            string key = Singleton<ProtoManager>.instance != null ? Singleton<ProtoManager>.instance.HttpAuthKey : string.Empty;
            return new http_auth(roleid, Util.md5(roleid.ToString() + key + httpid), httpid);
        }
    }
}
