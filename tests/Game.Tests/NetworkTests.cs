/*
 * Exercises the NetworkManager connection over real loopback TCP. Each test opens a TcpListener on
 * a port the OS picks, connects through SendConnect, accepts the socket and pumps Engine.Step
 * until the connect callback or a message listener reports. The tests cover a frame that arrives
 * in two writes, a dropped peer and a heartbeat timeout. The constructor and Dispose clear the
 * NetworkManager singleton, so no connection survives from one test into the next.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LuaFramework;
using msg_class;
using UnityEngine;
using Xunit;

public class NetworkTests : IDisposable
{
    /// <summary>
    /// m_root hosts the MessageManager component that delivers decoded messages to the listeners.
    /// </summary>
    private readonly GameObject m_root;

    public NetworkTests()
    {
        m_root = new GameObject("NetRoot");
        m_root.AddComponent<MessageManager>();
        NetworkManager.Instance().Clear();
    }

    public void Dispose()
    {
        NetworkManager.Instance().Clear();
        UnityEngine.Object.Destroy(m_root);
        // The extra step lets the Destroy take effect before the next test builds a new root.
        Engine.Step();
    }

    /// <summary>
    /// The loop polls at most 500 times with 10 ms sleeps, about 5 seconds of sleep in total. The
    /// final call to done() also counts a condition met on the last step.
    /// </summary>
    private static bool StepUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Engine.Step();
            Thread.Sleep(10);
        }
        return done();
    }

    [Fact]
    public void FrameSplitAcrossTwoReadsIsReadWhole()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        bool connected = false;
        // The callback runs during Engine.Step, so the test waits for it with StepUntil and not at
        // once.
        NetworkManager.Instance().SendConnect("127.0.0.1", port, (bool bOK) => connected = bOK);
        using (TcpClient peer = listener.AcceptTcpClient())
        {
            Assert.True(StepUntil(() => connected));
            Assert.Equal(GameDefine.eNetState.eNetState_On, NetManager.Instance().OnLineState);
            List<role_login_s2c.Data> got = new List<role_login_s2c.Data>();
            MessageManager.Instance().RegisterListener(role_login_s2c.MSGID, (object msg) => got.Add((role_login_s2c.Data)msg));
            role_login_s2c.Data reply = new role_login_s2c.Data();
            reply.roleid = 99;
            // Frame wraps the serialized message in the byte layout the reader expects.
            byte[] frame = NetworkManager.Frame(reply.ToBytes());

            // Only the first 7 bytes are written at first. Five steps then show that no message is
            // delivered from a partial frame.
            peer.GetStream().Write(frame, 0, 7);
            peer.GetStream().Flush();
            for (int i = 0; i < 5; i++)
            {
                Engine.Step();
                Thread.Sleep(10);
            }
            Assert.Empty(got);
            // Writing the rest completes the frame, and exactly one message must then arrive.
            peer.GetStream().Write(frame, 7, frame.Length - 7);

            Assert.True(StepUntil(() => got.Count == 1));
            Assert.Equal(99UL, got[0].roleid);
        }
        listener.Stop();
    }

    [Fact]
    public void DroppedConnectionRunsDisconnectPathAndCallback()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        List<bool> results = new List<bool>();
        NetworkManager.Instance().SendConnect("127.0.0.1", port, (bool bOK) => results.Add(bOK));
        TcpClient peer = listener.AcceptTcpClient();
        Assert.True(StepUntil(() => results.Count == 1));

        // Closing the peer drops the link. The connect callback then fires a second time, with
        // false.
        peer.Close();
        listener.Stop();

        Assert.True(StepUntil(() => results.Count == 2));
        // The callback first reports the successful connect, then the drop, and the state returns
        // to NoStart.
        Assert.Equal(new List<bool> { true, false }, results);
        Assert.Equal(GameDefine.eNetState.eNetState_NoStart, NetManager.Instance().OnLineState);
    }

    [Fact]
    public void SilentGameServerTimesOut()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        List<bool> results = new List<bool>();
        NetworkManager.Instance().SendConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, (bool bOK) => results.Add(bOK));
        using (TcpClient peer = listener.AcceptTcpClient())
        {
            Assert.True(StepUntil(() => results.Count == 1));
            int old = GameDefine.MAX_HEART_BEAT;
            // A limit of 0 makes the heartbeat time out right away. The old value is restored in
            // finally because the field is static and other tests share it.
            GameDefine.MAX_HEART_BEAT = 0;
            try
            {
                Assert.True(StepUntil(() => results.Count == 2));
            }
            finally
            {
                GameDefine.MAX_HEART_BEAT = old;
            }
            // The timeout reports through the same connect callback, with false.
            Assert.False(results[1]);
            Assert.Equal(GameDefine.eNetState.eNetState_NoStart, NetManager.Instance().OnLineState);
        }
        listener.Stop();
    }
}
