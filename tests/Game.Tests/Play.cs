using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A job's run, as a player has it: the game server stand-in answering from the default replies and the
/// test's own (its keys replace the default's; a server's "port": 9080 becomes this run's port), the
/// scene made by GameStart, taken through the login notice, guest login (or, once a guest is saved, the fast login) and (the first
/// time) the guide to the hall.
/// Paths are GameObject names joined by '/' from a root ("UIRoot/..."); "Name[k]" is the k-th (from 0)
/// child of that name. Nothing is made for a missing name.
/// </summary>
public sealed class Play : IDisposable
{
    private readonly Process m_server;
    private readonly List<string> m_lines = new List<string>();
    private int m_read;
    private readonly string m_dir;
    private readonly string m_webUrl;

    private Play(string replies, string pushes)
    {
        // Port 0 makes the OS pick a free port. The listener is stopped again so the server
        // process can bind that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();

        m_dir = Directory.CreateTempSubdirectory().FullName;
        // The defaults come from replies.json next to the test binaries.
        JsonObject all = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "replies.json"))).AsObject();
        // Wrapping the pushes in "[...]" turns a comma-separated list of objects into an array. An
        // empty string gives no pushes.
        foreach (JsonNode push in JsonNode.Parse("[" + pushes + "]").AsArray())
        {
            // A JsonNode can have only one parent, so each node is cloned before being added under
            // another.
            all["role_join_game_c2s"].AsArray().Add(push.DeepClone());
        }
        foreach (KeyValuePair<string, JsonNode> own in JsonNode.Parse(replies).AsObject())
        {
            // A key given here replaces the whole default entry. A JSON null sets it to null.
            all[own.Key] = own.Value == null ? null : own.Value.DeepClone();
        }
        File.WriteAllText(Path.Combine(m_dir, "replies.json"), all.ToJsonString().Replace("\"port\":9080", "\"port\":" + port));
        File.WriteAllText(Path.Combine(m_dir, "qqkp.txt"), File.ReadAllText("data/web/qqkp.txt").Replace("127.0.0.1:9080", "127.0.0.1:" + port));
        m_webUrl = Util.WebUrl;
        // The web URL points at the temporary folder until Dispose restores it.
        Util.WebUrl = "file://" + m_dir + "/";

        ProcessStartInfo info = new ProcessStartInfo("dotnet", "GameServer.dll --port " + port + " --replies " + Path.Combine(m_dir, "replies.json"));
        info.WorkingDirectory = AppContext.BaseDirectory;
        info.RedirectStandardOutput = true;
        m_server = Process.Start(info);
        // Output arrives on another thread, so lines are added under the lock. A null Data marks
        // the end of the stream.
        m_server.OutputDataReceived += (s, e) => { lock (m_lines) { if (e.Data != null) m_lines.Add(e.Data); } };
        m_server.BeginOutputReadLine();
        // The first output line is taken as the sign the server is up. The wait allows at most 20
        // s.
        Assert.True(SpinWait.SpinUntil(() => { lock (m_lines) { return m_lines.Count > 0; } }, 20000), "the stand-in did not start");
    }

    /// <summary>
    /// The scene made by GameStart as a program that has just started (every singleton anew; PlayerPrefs
    /// stay, as on a phone), the stand-in answering with the default replies and these (a JSON object);
    /// web, if given, first changes the version files in the web folder; pushes (a JSON array's items) come
    /// after the default role_join_game_c2s reply.
    /// </summary>
    public static Play Start(string replies = "{}", Action<string> web = null, string pushes = "")
    {
        Play play = new Play(replies, pushes);
        if (web != null)
        {
            web(play.m_dir + "/");
        }
        // Every static field typed as its own class is nulled, so each Instance() builds anew.
        foreach (Type t in typeof(GameStart).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Open generic types, readonly fields and consts are skipped: SetValue on them
                // throws.
                if (f.FieldType == t && !t.ContainsGenericParameters && !f.IsInitOnly && !f.IsLiteral)
                {
                    f.SetValue(null, null);
                }
            }
        }
        GameStart.Create();
        Engine.Step();
        return play;
    }

    /// <summary>Through the login notice to the login panel.</summary>
    public static Play ToLogin(string replies = "{}", string pushes = "")
    {
        Play play = Start(replies, null, pushes);
        try
        {
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/ServerNoticePanel")));
            play.Click("UIRoot/ServerNoticePanel");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoginPanel")));
        }
        catch
        {
            play.Dispose();
            throw;
        }
        return play;
    }

    /// <summary>As on a phone where the game was just put: no login kept, so the login panel waits for the player.</summary>
    public static void NewInstall()
    {
        // Guest mode with no saved accounts, so no fast login happens.
        PlayerPrefs.SetInt(GameDefine.KEY_LOGINMODEL, GameDefine.LOGIN_TAG_GUEST);
        PlayerPrefs.SetString(GameDefine.KEY_GUESTACCOUNT, string.Empty);
        PlayerPrefs.SetString(GameDefine.KEY_PLATACCOUNT, string.Empty);
        PlayerPrefs.SetString(GameDefine.KEY_PLATPWD, string.Empty);
    }

    /// <summary>A guest in the hall, the stand-in answering with the default replies and these (a JSON object), with pushes as in Start.</summary>
    public static Play ToHall(string replies = "{}", string pushes = "")
    {
        Play play = ToLogin(replies, pushes);
        try
        {
            // 已存过游客号的, 快速登录自己登上; 否则点游客登录
            if (GameStateMgr.Instance().GameState == eGameState.eGameState_Login)
            {
                play.Click("UIRoot/LoginPanel/SelfModel/BeginGame");
            }
            // 新手引导只在第一次登录时出现
            Assert.True(play.StepUntil(() => GuidePanel.Instance().gameObject.activeSelf || HallPanel.Instance().gameObject.activeSelf));
            if (GuidePanel.Instance().gameObject.activeSelf)
            {
                play.Click("UIRoot/GuidePanel/Info/ButtonBreak");
            }
            // The hall shows before the account name arrives. Both are awaited.
            Assert.True(play.StepUntil(() => HallPanel.Instance().gameObject.activeSelf && AccountInfoMgr.Instance().Name != string.Empty));
            play.Frames(5);
        }
        catch
        {
            play.Dispose();
            throw;
        }
        return play;
    }

    /// <summary>Runs frames until done (at least 1000 frames and 10 s before giving up).</summary>
    public bool StepUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // Giving up takes both 1000 frames and 10 s. Fast frames still wait 10 s, and slow frames
        // still get 1000 tries.
        for (int i = 0; (i < 1000 || watch.ElapsedMilliseconds < 10000) && !done(); i++)
        {
            Engine.Step();
            Thread.Sleep(1);
        }
        return done();
    }

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Step();
        }
    }

    /// <summary>Runs frames until the stand-in has received the next request of that name, and gives its data.</summary>
    public string Recv(string name)
    {
        string found = null;
        Assert.True(StepUntil(() =>
        {
            lock (m_lines)
            {
                // The scan starts at m_read. The match moves m_read past itself and every earlier
                // line, so neither Recv nor Received sees those again.
                for (int i = m_read; i < m_lines.Count && found == null; i++)
                {
                    if (m_lines[i].StartsWith("recv " + name + " "))
                    {
                        // 6 is "recv " (5) plus the space after the name. For "recv abc x" this
                        // gives Substring(9) = "x".
                        found = m_lines[i].Substring(6 + name.Length);
                        m_read = i + 1;
                    }
                }
            }
            return found != null;
        }), "the stand-in received no " + name);
        // A few frames let the client handle the reply before the caller asserts.
        Frames(3);
        return found;
    }

    /// <summary>Whether the stand-in has received a request of that name since the last one read.</summary>
    public bool Received(string name)
    {
        lock (m_lines)
        {
            return m_lines.FindIndex(m_read, l => l.StartsWith("recv " + name + " ")) >= 0;
        }
    }

    /// <summary>The object at that path (asserted to be there).</summary>
    public GameObject Find(string path)
    {
        string[] names = path.Split('/');
        Transform t = Engine.Roots().Find(r => r.name == names[0]).transform;
        for (int i = 1; i < names.Length; i++)
        {
            string name = names[i];
            int k = 0;
            // In "Row[2]", k counts down only on children named Row, so the third such child is
            // taken. Without brackets the first one is taken.
            if (name.EndsWith("]"))
            {
                k = int.Parse(name.Substring(name.LastIndexOf('[') + 1).TrimEnd(']'));
                name = name.Substring(0, name.LastIndexOf('['));
            }
            Transform next = null;
            for (int c = 0; c < t.childCount && next == null; c++)
            {
                if (t.GetChild(c).gameObject.name == name && k-- == 0)
                {
                    next = t.GetChild(c);
                }
            }
            Assert.True(next != null, "no object at " + path);
            t = next;
        }
        return t.gameObject;
    }

    public bool Shown(string path)
    {
        return Find(path).activeInHierarchy;
    }

    /// <summary>A tap on that object as the event system gives it: down, up, click to the nearest handler.</summary>
    public void Click(string path)
    {
        GameObject go = Find(path);
        Assert.True(go.activeInHierarchy, path + " is not shown");
        PointerEventData data = new PointerEventData();
        // The position is the screen centre. Handlers are called directly, with no raycast.
        data.position = new Vector2(Screen.width / 2f, Screen.height / 2f);
        data.eligibleForClick = true;
        data.lastPress = go;
        data.pointerCurrentRaycast.gameObject = go;
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
        Engine.Step();
    }

    private GameObject m_held;
    private PointerEventData m_press;

    /// <summary>A press that lasts: pointer down on that object now, held while frames run, until Release.</summary>
    public void Press(string path)
    {
        m_held = Find(path);
        Assert.True(m_held.activeInHierarchy, path + " is not shown");
        m_press = new PointerEventData();
        m_press.position = new Vector2(Screen.width / 2f, Screen.height / 2f);
        m_press.pointerCurrentRaycast.gameObject = m_held;
        Send<IPointerDownHandler>(m_held, h => h.OnPointerDown(m_press));
        Engine.Step();
    }

    /// <summary>While pressed, the pointer moves to that offset (screen points) from where it went down.</summary>
    public void Drag(float dx, float dy)
    {
        m_press.position = new Vector2(Screen.width / 2f + dx, Screen.height / 2f + dy);
        m_press.dragging = true;
        Send<IDragHandler>(m_held, h => h.OnDrag(m_press));
        Engine.Step();
    }

    public void Release()
    {
        Send<IPointerUpHandler>(m_held, h => h.OnPointerUp(m_press));
        m_held = null;
        Engine.Step();
    }

    /// <summary>The game goes to the background (false) or comes back (true), as on a phone.</summary>
    public void Focus(bool focus)
    {
        Engine.Focus(focus);
    }

    private static void Send<T>(GameObject go, Action<T> call)
    {
        // Like event bubbling, the call goes up from the object. The first level with handlers on
        // its own GameObject gets all of them, and nothing above it does.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            List<T> handlers = new List<T>();
            foreach (Component c in t.GetComponentsInChildren<Component>())
            {
                if (c.gameObject == t.gameObject && c is T)
                {
                    handlers.Add((T)(object)c);
                }
            }
            if (handlers.Count > 0)
            {
                handlers.ForEach(call);
                return;
            }
        }
    }

    /// <summary>Types into the InputField there, as the player ends an edit.</summary>
    public void Type(string path, string text)
    {
        GameObject go = Find(path);
        Assert.True(go.activeInHierarchy, path + " is not shown");
        InputField field = go.GetComponent<InputField>();
        field.text = text;
        // Assigning text does not raise onEndEdit, so it is invoked as the end of an edit would.
        field.onEndEdit.Invoke(field.text);
        Engine.Step();
    }

    public string Text(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    /// <summary>The shown rows of that name under the object at path: each one's Text at text, followed by '|'.</summary>
    public string Rows(string path, string row, string text)
    {
        Transform list = Find(path).transform;
        string rows = string.Empty;
        for (int i = 0; i < list.childCount; i++)
        {
            GameObject go = list.GetChild(i).gameObject;
            // activeSelf, not activeInHierarchy: only rows hidden on their own are left out.
            if (go.name == row && go.activeSelf)
            {
                rows += go.transform.Find(text).GetComponent<Text>().text + "|";
            }
        }
        return rows;
    }

    public void Dispose()
    {
        try
        {
            // Kill throws InvalidOperationException if the process has already exited. That case
            // needs nothing more.
            m_server.Kill();
            m_server.WaitForExit();
        }
        catch (InvalidOperationException)
        {
        }
        Util.WebUrl = m_webUrl;
        NetworkManager.Instance().Clear();
        // 这一局留下的一切 (球、玩家也在内) 不带进下一次
        foreach (GameObject root in Engine.Roots())
        {
            UnityEngine.Object.Destroy(root);
        }
        // The step makes the Destroy calls take effect before the next run builds its scene.
        Engine.Step();
        Directory.Delete(m_dir, true);
    }
}
