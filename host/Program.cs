// The host example: it does the engine's part for the game. It makes the scene through the game's
// start class GameStart (or, given a class name, only a root GameObject "GameRoot" carrying that
// MonoBehaviour), then reads commands from standard input, one a line, and runs one frame after each:
//   click PATH        pointer down, up and click at that object (a Button, a Toggle, a pointer handler)
//   type PATH TEXT    types TEXT into the InputField there (onValueChanged, then onEndEdit)
//   frames N          runs N frames
//   dump PATH         prints the active objects under PATH with their Text/InputField/Toggle/Slider/Image
//   quit
// PATH is GameObject names joined by '/', the first naming a root (GameRoot/..., UIRoot/...).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            GameStart.Create();
        }
        else if (!MakeScene(args[0]))
        {
            return 2;
        }
        Engine.Step();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "quit")
            {
                break;
            }
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("[Exception] " + e);
            }
            Engine.Step();
        }
        return 0;
    }

    /// <summary>The root GameObject "GameRoot" carrying the game's MonoBehaviour of that name.</summary>
    private static bool MakeScene(string className)
    {
        Type start = null;
        foreach (Type t in Assembly.Load("Game").GetTypes())
        {
            if ((t.Name == className || t.FullName == className) && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract)
            {
                start = t;
            }
        }
        if (start == null)
        {
            Console.Error.WriteLine("no MonoBehaviour named " + className + " in the game");
            return false;
        }
        new GameObject("GameRoot").AddComponent(start);
        return true;
    }

    private static void Run(string[] words)
    {
        string arg = words.Length > 1 ? words[1] : string.Empty;
        if (words[0] == "frames")
        {
            int n;
            if (!int.TryParse(arg, out n))
            {
                Console.WriteLine("frames needs a number");
                return;
            }
            for (int i = 0; i < n; i++)
            {
                Engine.Step();
            }
            return;
        }
        if (words[0] != "click" && words[0] != "type" && words[0] != "dump")
        {
            Console.WriteLine("unknown command " + words[0]);
            return;
        }
        GameObject go = Find(arg);
        if (go == null)
        {
            Console.WriteLine("no object at " + arg);
        }
        else if (words[0] == "click")
        {
            Click(go);
        }
        else if (words[0] == "type")
        {
            TypeText(go, words.Length > 2 ? words[2] : string.Empty);
        }
        else
        {
            Dump(go.transform, arg);
        }
    }

    /// <summary>The GameObject at that path, or null (nothing is made for a missing name).</summary>
    private static GameObject Find(string path)
    {
        string[] names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        if (names.Length == 0)
        {
            return null;
        }
        Transform t = null;
        foreach (GameObject root in Engine.Roots())
        {
            if (root.name == names[0])
            {
                t = root.transform;
                break;
            }
        }
        for (int i = 1; i < names.Length && t != null; i++)
        {
            Transform next = null;
            for (int c = 0; c < t.childCount && next == null; c++)
            {
                if (t.GetChild(c).gameObject.name == names[i])
                {
                    next = t.GetChild(c);
                }
            }
            t = next;
        }
        return t == null ? null : t.gameObject;
    }

    /// <summary>The components of that kind on the object itself (none is added).</summary>
    private static List<T> Own<T>(GameObject go)
    {
        List<T> found = new List<T>();
        foreach (Component c in go.GetComponentsInChildren<Component>())
        {
            if (c.gameObject == go && c is T)
            {
                found.Add((T)(object)c);
            }
        }
        return found;
    }

    /// <summary>As the event system does: the nearest object from go upwards that handles the event gets it.</summary>
    private static void Send<T>(GameObject go, PointerEventData data, Action<T, PointerEventData> call)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            List<T> handlers = Own<T>(t.gameObject);
            if (handlers.Count > 0)
            {
                foreach (T h in handlers)
                {
                    call(h, data);
                }
                return;
            }
        }
    }

    private static void Click(GameObject go)
    {
        if (!go.activeInHierarchy)
        {
            Console.WriteLine("not active: " + go.name);
            return;
        }
        PointerEventData data = new PointerEventData();
        data.position = new Vector2(Screen.width / 2f, Screen.height / 2f);
        data.eligibleForClick = true;
        data.lastPress = go;
        data.pointerCurrentRaycast.gameObject = go;
        Send<IPointerDownHandler>(go, data, (h, d) => h.OnPointerDown(d));
        Send<IPointerUpHandler>(go, data, (h, d) => h.OnPointerUp(d));
        Send<IPointerClickHandler>(go, data, (h, d) => h.OnPointerClick(d));
    }

    private static void TypeText(GameObject go, string text)
    {
        List<InputField> fields = Own<InputField>(go);
        if (fields.Count == 0 || !go.activeInHierarchy || !fields[0].interactable)
        {
            Console.WriteLine("no usable InputField at " + go.name);
            return;
        }
        fields[0].text = text;
        fields[0].onEndEdit.Invoke(fields[0].text);
    }

    private static void Dump(Transform t, string path)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        string line = path;
        GameObject go = t.gameObject;
        foreach (Text c in Own<Text>(go))
        {
            line += " text=\"" + c.text.Replace("\n", "\\n") + "\"";
        }
        foreach (InputField c in Own<InputField>(go))
        {
            line += " input=\"" + c.text.Replace("\n", "\\n") + "\"";
        }
        foreach (Toggle c in Own<Toggle>(go))
        {
            line += c.isOn ? " toggle=on" : " toggle=off";
        }
        foreach (Slider c in Own<Slider>(go))
        {
            line += " slider=" + c.value.ToString("0.###");
        }
        foreach (Image c in Own<Image>(go))
        {
            line += " image=" + (c.sprite == null ? "none" : "\"" + c.sprite.name + "\"");
            if (c.fillAmount < 1f)
            {
                line += " fill=" + c.fillAmount.ToString("0.###");
            }
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Dump(t.GetChild(i), path + "/" + t.GetChild(i).gameObject.name);
        }
    }
}
